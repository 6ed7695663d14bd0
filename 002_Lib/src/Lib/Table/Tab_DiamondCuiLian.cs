/// <summary>A row of the DiamondCuiLian table.</summary>
public class Tab_DiamondCuiLian : TabRow
{
}
