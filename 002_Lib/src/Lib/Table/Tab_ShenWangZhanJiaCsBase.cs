/// <summary>A row of the ShenWangZhanJiaCsBase table.</summary>
public class Tab_ShenWangZhanJiaCsBase : TabRow
{
}
