/*
 * An empty subclass naming FBProvider for FB_LingGangStepBase, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_LingGangStepBaseProvider : FBProvider<FB_LingGangStepBaseProvider, FB_LingGangStepBase>
	{
	}
}
