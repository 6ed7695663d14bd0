/// <summary>A row of the TianCiHongFuReward table.</summary>
public class Tab_TianCiHongFuReward : TabRow
{
}
