/// <summary>A row of the WuXingYuanLi table.</summary>
public class Tab_WuXingYuanLi : TabRow
{
}
