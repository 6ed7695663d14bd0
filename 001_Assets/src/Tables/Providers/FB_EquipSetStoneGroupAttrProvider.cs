/*
 * Keeps FB_EquipSetStoneGroupAttr rows; absent ids return null.
 */
namespace Shark
{
	public class FB_EquipSetStoneGroupAttrProvider : FBProvider<FB_EquipSetStoneGroupAttrProvider, FB_EquipSetStoneGroupAttr>
	{
	}
}
