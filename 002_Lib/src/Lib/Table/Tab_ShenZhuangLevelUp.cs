/// <summary>A row of the ShenZhuangLevelUp table.</summary>
public class Tab_ShenZhuangLevelUp : TabRow
{
}
