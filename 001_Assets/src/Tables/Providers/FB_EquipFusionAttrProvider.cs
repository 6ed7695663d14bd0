/*
 * FB_EquipFusionAttr store; RowType names FB_EquipFusionAttr for loading.
 */
namespace Shark
{
	public class FB_EquipFusionAttrProvider : FBProvider<FB_EquipFusionAttrProvider, FB_EquipFusionAttr>
	{
	}
}
