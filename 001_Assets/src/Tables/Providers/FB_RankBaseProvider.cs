/*
 * An empty subclass naming FBProvider for FB_RankBase, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_RankBaseProvider : FBProvider<FB_RankBaseProvider, FB_RankBase>
	{
	}
}
