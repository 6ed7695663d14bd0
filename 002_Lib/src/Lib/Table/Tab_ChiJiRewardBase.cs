/// <summary>A row of the ChiJiRewardBase table.</summary>
public class Tab_ChiJiRewardBase : TabRow
{
}
