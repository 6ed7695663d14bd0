/// <summary>A row of the OfflineReward table.</summary>
public class Tab_OfflineReward : TabRow
{
}
