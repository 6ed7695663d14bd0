/*
 * FB_EquipSlotResonance store in its own static Instance.
 */
namespace Shark
{
	public class FB_EquipSlotResonanceProvider : FBProvider<FB_EquipSlotResonanceProvider, FB_EquipSlotResonance>
	{
	}
}
