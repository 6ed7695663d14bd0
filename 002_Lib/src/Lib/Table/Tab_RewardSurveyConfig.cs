/// <summary>A row of the RewardSurveyConfig table.</summary>
public class Tab_RewardSurveyConfig : TabRow
{
}
