/// <summary>A row of the OppoReward table.</summary>
public class Tab_OppoReward : TabRow
{
}
