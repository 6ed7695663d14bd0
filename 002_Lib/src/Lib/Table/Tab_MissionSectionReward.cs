/// <summary>A row of the MissionSectionReward table.</summary>
public class Tab_MissionSectionReward : TabRow
{
}
