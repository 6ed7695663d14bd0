/*
 * FB_EquipExtraAttr table; AddRow casts objects to FB_EquipExtraAttr.
 */
namespace Shark
{
	public class FB_EquipExtraAttrProvider : FBProvider<FB_EquipExtraAttrProvider, FB_EquipExtraAttr>
	{
	}
}
