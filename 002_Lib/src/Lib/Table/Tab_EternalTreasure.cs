/// <summary>A row of the EternalTreasure table.</summary>
public class Tab_EternalTreasure : TabRow
{
}
