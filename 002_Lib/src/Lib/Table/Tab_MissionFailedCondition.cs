/// <summary>A row of the MissionFailedCondition table.</summary>
public class Tab_MissionFailedCondition : TabRow
{
}
