/// <summary>A row of the DailyRebate table.</summary>
public class Tab_DailyRebate : TabRow
{
}
