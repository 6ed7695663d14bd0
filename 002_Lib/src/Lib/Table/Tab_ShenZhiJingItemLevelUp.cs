/// <summary>A row of the ShenZhiJingItemLevelUp table.</summary>
public class Tab_ShenZhiJingItemLevelUp : TabRow
{
}
