/*
 * FB_EquipFuLingAttr rows shared through the single static Instance.
 */
namespace Shark
{
	public class FB_EquipFuLingAttrProvider : FBProvider<FB_EquipFuLingAttrProvider, FB_EquipFuLingAttr>
	{
	}
}
