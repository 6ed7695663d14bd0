/// <summary>A row of the VIPInvestReward table.</summary>
public class Tab_VIPInvestReward : TabRow
{
}
