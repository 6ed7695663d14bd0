/// <summary>A row of the DailyRecharge table.</summary>
public class Tab_DailyRecharge : TabRow
{
}
