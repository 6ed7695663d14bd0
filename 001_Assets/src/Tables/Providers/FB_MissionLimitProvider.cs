/*
 * Closes FBProvider over this class and FB_MissionLimit; it adds no members of its own.
 */
namespace Shark
{
	public class FB_MissionLimitProvider : FBProvider<FB_MissionLimitProvider, FB_MissionLimit>
	{
	}
}
