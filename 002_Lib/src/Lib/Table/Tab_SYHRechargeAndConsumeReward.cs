/// <summary>A row of the SYHRechargeAndConsumeReward table.</summary>
public class Tab_SYHRechargeAndConsumeReward : TabRow
{
}
