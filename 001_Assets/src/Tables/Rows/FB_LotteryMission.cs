namespace Shark
{
	/// <summary>A row of the LotteryMission table (002_Lib/Resources/Tables/FB_LotteryMission.txt).</summary>
	public class FB_LotteryMission
	{
	}
}
