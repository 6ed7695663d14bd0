/// <summary>A row of the TaoZhuangAttr table.</summary>
public class Tab_TaoZhuangAttr : TabRow
{
}
