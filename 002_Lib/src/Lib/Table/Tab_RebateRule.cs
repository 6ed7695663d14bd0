/// <summary>A row of the RebateRule table.</summary>
public class Tab_RebateRule : TabRow
{
}
