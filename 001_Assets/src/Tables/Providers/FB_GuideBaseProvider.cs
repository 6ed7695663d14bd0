/*
 * Stores FB_GuideBase rows; no members added to FBProvider.
 */
namespace Shark
{
	public class FB_GuideBaseProvider : FBProvider<FB_GuideBaseProvider, FB_GuideBase>
	{
	}
}
