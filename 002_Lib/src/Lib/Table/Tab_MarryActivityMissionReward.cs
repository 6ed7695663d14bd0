/// <summary>A row of the MarryActivityMissionReward table.</summary>
public class Tab_MarryActivityMissionReward : TabRow
{
}
