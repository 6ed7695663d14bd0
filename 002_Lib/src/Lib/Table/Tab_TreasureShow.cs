/// <summary>A row of the TreasureShow table.</summary>
public class Tab_TreasureShow : TabRow
{
}
