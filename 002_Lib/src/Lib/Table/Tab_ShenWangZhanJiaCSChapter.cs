/// <summary>A row of the ShenWangZhanJiaCSChapter table.</summary>
public class Tab_ShenWangZhanJiaCSChapter : TabRow
{
}
