/// <summary>A row of the AchievementBase table.</summary>
public class Tab_AchievementBase : TabRow
{
}
