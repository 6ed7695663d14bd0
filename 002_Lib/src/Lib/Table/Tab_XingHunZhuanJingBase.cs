/// <summary>A row of the XingHunZhuanJingBase table.</summary>
public class Tab_XingHunZhuanJingBase : TabRow
{
}
