/// <summary>A row of the DiamondGongZhen table.</summary>
public class Tab_DiamondGongZhen : TabRow
{
}
