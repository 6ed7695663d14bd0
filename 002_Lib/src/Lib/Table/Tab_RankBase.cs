/// <summary>A row of the RankBase table.</summary>
public class Tab_RankBase : TabRow
{
}
