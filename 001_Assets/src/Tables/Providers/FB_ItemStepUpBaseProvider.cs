/*
 * Holds FB_ItemStepUpBase rows; missing ids give null on lookup.
 */
namespace Shark
{
	public class FB_ItemStepUpBaseProvider : FBProvider<FB_ItemStepUpBaseProvider, FB_ItemStepUpBase>
	{
	}
}
