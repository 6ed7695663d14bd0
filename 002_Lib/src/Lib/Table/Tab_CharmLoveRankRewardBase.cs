/// <summary>A row of the CharmLoveRankRewardBase table.</summary>
public class Tab_CharmLoveRankRewardBase : TabRow
{
}
