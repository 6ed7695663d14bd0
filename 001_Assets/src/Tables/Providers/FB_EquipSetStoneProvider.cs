/*
 * FB_EquipSetStone rows; GetData returns the same dictionary AddRow fills.
 */
namespace Shark
{
	public class FB_EquipSetStoneProvider : FBProvider<FB_EquipSetStoneProvider, FB_EquipSetStone>
	{
	}
}
