/// <summary>A row of the RunesTreasureBase table.</summary>
public class Tab_RunesTreasureBase : TabRow
{
}
