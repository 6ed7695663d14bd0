/// <summary>A row of the ShenWangZhanJiaPracticeLevelUp table.</summary>
public class Tab_ShenWangZhanJiaPracticeLevelUp : TabRow
{
}
