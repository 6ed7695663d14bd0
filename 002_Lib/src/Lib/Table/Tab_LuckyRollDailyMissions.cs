/// <summary>A row of the LuckyRollDailyMissions table.</summary>
public class Tab_LuckyRollDailyMissions : TabRow
{
}
