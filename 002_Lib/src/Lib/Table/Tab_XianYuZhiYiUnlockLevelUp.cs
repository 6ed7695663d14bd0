/// <summary>A row of the XianYuZhiYiUnlockLevelUp table.</summary>
public class Tab_XianYuZhiYiUnlockLevelUp : TabRow
{
}
