/// <summary>A row of the RankType table.</summary>
public class Tab_RankType : TabRow
{
}
