/// <summary>A row of the RewardSurvey table.</summary>
public class Tab_RewardSurvey : TabRow
{
}
