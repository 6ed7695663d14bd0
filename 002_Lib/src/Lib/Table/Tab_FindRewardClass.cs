/// <summary>A row of the FindRewardClass table.</summary>
public class Tab_FindRewardClass : TabRow
{
}
