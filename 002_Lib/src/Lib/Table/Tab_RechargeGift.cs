/// <summary>A row of the RechargeGift table.</summary>
public class Tab_RechargeGift : TabRow
{
}
