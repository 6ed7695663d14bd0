/// <summary>A row of the AchievementJump table.</summary>
public class Tab_AchievementJump : TabRow
{
}
