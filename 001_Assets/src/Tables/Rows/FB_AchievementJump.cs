namespace Shark
{
	/// <summary>A row of the AchievementJump table (002_Lib/Resources/Tables/FB_AchievementJump.txt).</summary>
	public class FB_AchievementJump
	{
	}
}
