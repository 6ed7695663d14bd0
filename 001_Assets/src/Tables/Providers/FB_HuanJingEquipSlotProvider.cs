/*
 * Holds FB_HuanJingEquipSlot rows; RowType returns typeof(FB_HuanJingEquipSlot).
 */
namespace Shark
{
	public class FB_HuanJingEquipSlotProvider : FBProvider<FB_HuanJingEquipSlotProvider, FB_HuanJingEquipSlot>
	{
	}
}
