/*
 * Closes FBProvider over this class and FB_MissionBonus; its body is empty.
 */
namespace Shark
{
	public class FB_MissionBonusProvider : FBProvider<FB_MissionBonusProvider, FB_MissionBonus>
	{
	}
}
