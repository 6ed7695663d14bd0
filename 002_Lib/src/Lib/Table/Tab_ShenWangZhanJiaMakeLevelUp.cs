/// <summary>A row of the ShenWangZhanJiaMakeLevelUp table.</summary>
public class Tab_ShenWangZhanJiaMakeLevelUp : TabRow
{
}
