/*
 * Closes FBProvider over this class and FB_MissionRoundBonus; its body is empty.
 */
namespace Shark
{
	public class FB_MissionRoundBonusProvider : FBProvider<FB_MissionRoundBonusProvider, FB_MissionRoundBonus>
	{
	}
}
