/*
 * Stores FB_EquipSlotStrengthen rows; RowType returns typeof(FB_EquipSlotStrengthen).
 */
namespace Shark
{
	public class FB_EquipSlotStrengthenProvider : FBProvider<FB_EquipSlotStrengthenProvider, FB_EquipSlotStrengthen>
	{
	}
}
