/*
 * FB_JiBanAttrLevelUp store in the provider's single static Instance.
 */
namespace Shark
{
	public class FB_JiBanAttrLevelUpProvider : FBProvider<FB_JiBanAttrLevelUpProvider, FB_JiBanAttrLevelUp>
	{
	}
}
