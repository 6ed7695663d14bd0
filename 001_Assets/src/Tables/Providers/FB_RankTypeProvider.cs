/*
 * Closes FBProvider over this class and FB_RankType; it adds no members of its own.
 */
namespace Shark
{
	public class FB_RankTypeProvider : FBProvider<FB_RankTypeProvider, FB_RankType>
	{
	}
}
