/*
 * Subclasses FBProvider with itself and FB_StrLoading as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StrLoadingProvider : FBProvider<FB_StrLoadingProvider, FB_StrLoading>
	{
	}
}
