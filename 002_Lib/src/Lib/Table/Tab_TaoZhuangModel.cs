/// <summary>A row of the TaoZhuangModel table.</summary>
public class Tab_TaoZhuangModel : TabRow
{
}
