/// <summary>A row of the XingYuReward table.</summary>
public class Tab_XingYuReward : TabRow
{
}
