/// <summary>A row of the CSEvalueReward table.</summary>
public class Tab_CSEvalueReward : TabRow
{
}
