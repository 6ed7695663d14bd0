/// <summary>A row of the DiamondBase table.</summary>
public class Tab_DiamondBase : TabRow
{
}
