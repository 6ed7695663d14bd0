/// <summary>A row of the EternalTreasureReward table.</summary>
public class Tab_EternalTreasureReward : TabRow
{
}
