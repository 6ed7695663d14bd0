/*
 * FB_ActivityDaZhiGouReward rows, looked up with GetDataById, null when absent.
 */
namespace Shark
{
	public class FB_ActivityDaZhiGouRewardProvider : FBProvider<FB_ActivityDaZhiGouRewardProvider, FB_ActivityDaZhiGouReward>
	{
	}
}
