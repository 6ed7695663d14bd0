/// <summary>A row of the ShenWangZhanJiaEquip table.</summary>
public class Tab_ShenWangZhanJiaEquip : TabRow
{
}
