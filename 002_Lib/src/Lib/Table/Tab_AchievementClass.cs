/// <summary>A row of the AchievementClass table.</summary>
public class Tab_AchievementClass : TabRow
{
}
