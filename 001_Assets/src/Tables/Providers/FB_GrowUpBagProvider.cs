/*
 * FB_GrowUpBag store; duplicates remain in ListData, last wins by id.
 */
namespace Shark
{
	public class FB_GrowUpBagProvider : FBProvider<FB_GrowUpBagProvider, FB_GrowUpBag>
	{
	}
}
