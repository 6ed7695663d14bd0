/// <summary>A row of the CardRankRewardBase table.</summary>
public class Tab_CardRankRewardBase : TabRow
{
}
