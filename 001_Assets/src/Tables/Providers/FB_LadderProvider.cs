/*
 * An empty subclass naming FBProvider for FB_Ladder, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_LadderProvider : FBProvider<FB_LadderProvider, FB_Ladder>
	{
	}
}
