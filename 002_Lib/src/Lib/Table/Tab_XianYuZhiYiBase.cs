/// <summary>A row of the XianYuZhiYiBase table.</summary>
public class Tab_XianYuZhiYiBase : TabRow
{
}
