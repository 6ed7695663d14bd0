/// <summary>A row of the RechargeAndConsumeBase table.</summary>
public class Tab_RechargeAndConsumeBase : TabRow
{
}
