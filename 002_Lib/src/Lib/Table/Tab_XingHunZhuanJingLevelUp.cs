/// <summary>A row of the XingHunZhuanJingLevelUp table.</summary>
public class Tab_XingHunZhuanJingLevelUp : TabRow
{
}
