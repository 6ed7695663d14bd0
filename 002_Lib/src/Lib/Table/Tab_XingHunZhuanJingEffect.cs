/// <summary>A row of the XingHunZhuanJingEffect table.</summary>
public class Tab_XingHunZhuanJingEffect : TabRow
{
}
