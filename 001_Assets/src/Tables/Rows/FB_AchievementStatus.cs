/*
 * Two achievement statuses numbered from 1; the default value 0 has no name.
 */
namespace Shark
{
	public enum FB_AchievementStatus
	{
		Complete = 1,
		GetReward = 2,
	}
}
