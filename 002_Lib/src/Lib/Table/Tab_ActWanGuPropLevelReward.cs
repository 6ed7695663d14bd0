/// <summary>A row of the ActWanGuPropLevelReward table.</summary>
public class Tab_ActWanGuPropLevelReward : TabRow
{
}
