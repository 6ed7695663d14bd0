/// <summary>A row of the ShenYuRankBase table.</summary>
public class Tab_ShenYuRankBase : TabRow
{
}
