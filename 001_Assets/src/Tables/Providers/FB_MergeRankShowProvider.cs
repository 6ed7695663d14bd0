/*
 * Closes FBProvider over this class and FB_MergeRankShow; its body is empty.
 */
namespace Shark
{
	public class FB_MergeRankShowProvider : FBProvider<FB_MergeRankShowProvider, FB_MergeRankShow>
	{
	}
}
