/// <summary>A row of the MergeRankShow table.</summary>
public class Tab_MergeRankShow : TabRow
{
}
