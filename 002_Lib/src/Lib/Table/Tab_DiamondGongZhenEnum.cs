/// <summary>A row of the DiamondGongZhenEnum table.</summary>
public class Tab_DiamondGongZhenEnum : TabRow
{
}
