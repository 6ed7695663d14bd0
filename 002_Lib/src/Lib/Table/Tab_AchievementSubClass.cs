/// <summary>A row of the AchievementSubClass table.</summary>
public class Tab_AchievementSubClass : TabRow
{
}
