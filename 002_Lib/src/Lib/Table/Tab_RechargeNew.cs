/// <summary>A row of the RechargeNew table.</summary>
public class Tab_RechargeNew : TabRow
{
}
