/*
 * FB_ItemCompoundTypeSetting table; all behavior comes from FBProvider.
 */
namespace Shark
{
	public class FB_ItemCompoundTypeSettingProvider : FBProvider<FB_ItemCompoundTypeSettingProvider, FB_ItemCompoundTypeSetting>
	{
	}
}
