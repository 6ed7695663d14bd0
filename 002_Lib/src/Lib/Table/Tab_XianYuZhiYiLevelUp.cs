/// <summary>A row of the XianYuZhiYiLevelUp table.</summary>
public class Tab_XianYuZhiYiLevelUp : TabRow
{
}
