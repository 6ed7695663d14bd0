/// <summary>A row of the XianYuZhiYiChapterBase table.</summary>
public class Tab_XianYuZhiYiChapterBase : TabRow
{
}
