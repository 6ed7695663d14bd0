/*
 * FB_EquipAttr rows; RowType returns typeof(FB_EquipAttr).
 */
namespace Shark
{
	public class FB_EquipAttrProvider : FBProvider<FB_EquipAttrProvider, FB_EquipAttr>
	{
	}
}
