/// <summary>A row of the BagTreasure table.</summary>
public class Tab_BagTreasure : TabRow
{
}
