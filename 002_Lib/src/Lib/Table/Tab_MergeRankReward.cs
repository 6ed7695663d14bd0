/// <summary>A row of the MergeRankReward table.</summary>
public class Tab_MergeRankReward : TabRow
{
}
