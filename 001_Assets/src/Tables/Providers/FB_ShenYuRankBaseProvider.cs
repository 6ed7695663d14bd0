/*
 * An empty subclass naming FBProvider for FB_ShenYuRankBase, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_ShenYuRankBaseProvider : FBProvider<FB_ShenYuRankBaseProvider, FB_ShenYuRankBase>
	{
	}
}
