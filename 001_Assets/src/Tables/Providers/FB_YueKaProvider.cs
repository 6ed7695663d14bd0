/*
 * Subclasses FBProvider with itself and FB_YueKa as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_YueKaProvider : FBProvider<FB_YueKaProvider, FB_YueKa>
	{
	}
}
