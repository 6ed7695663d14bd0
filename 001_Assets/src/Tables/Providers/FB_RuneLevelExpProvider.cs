/*
 * An empty subclass naming FBProvider for FB_RuneLevelExp, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_RuneLevelExpProvider : FBProvider<FB_RuneLevelExpProvider, FB_RuneLevelExp>
	{
	}
}
