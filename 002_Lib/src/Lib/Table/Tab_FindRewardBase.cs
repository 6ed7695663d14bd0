/// <summary>A row of the FindRewardBase table.</summary>
public class Tab_FindRewardBase : TabRow
{
}
