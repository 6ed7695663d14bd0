/// <summary>A row of the DiamondSet table.</summary>
public class Tab_DiamondSet : TabRow
{
}
