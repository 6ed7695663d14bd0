/// <summary>A row of the DiamondGongZhenAll table.</summary>
public class Tab_DiamondGongZhenAll : TabRow
{
}
