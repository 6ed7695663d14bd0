/*
 * An empty subclass naming FBProvider for FB_JieSoulStone, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_JieSoulStoneProvider : FBProvider<FB_JieSoulStoneProvider, FB_JieSoulStone>
	{
	}
}
