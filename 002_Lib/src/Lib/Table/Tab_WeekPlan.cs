/// <summary>A row of the WeekPlan table.</summary>
public class Tab_WeekPlan : TabRow
{
}
