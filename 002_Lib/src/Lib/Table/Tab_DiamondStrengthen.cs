/// <summary>A row of the DiamondStrengthen table.</summary>
public class Tab_DiamondStrengthen : TabRow
{
}
