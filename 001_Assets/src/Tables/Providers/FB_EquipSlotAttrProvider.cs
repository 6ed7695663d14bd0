/*
 * Holds FB_EquipSlotAttr rows; AddRow casts to FB_EquipSlotAttr.
 */
namespace Shark
{
	public class FB_EquipSlotAttrProvider : FBProvider<FB_EquipSlotAttrProvider, FB_EquipSlotAttr>
	{
	}
}
