/// <summary>A row of the TaoZhuangBase table.</summary>
public class Tab_TaoZhuangBase : TabRow
{
}
