/// <summary>A row of the ShenWangZhanJiaLegendAttr table.</summary>
public class Tab_ShenWangZhanJiaLegendAttr : TabRow
{
}
