/// <summary>A row of the ShenWangZhanJiaBase table.</summary>
public class Tab_ShenWangZhanJiaBase : TabRow
{
}
