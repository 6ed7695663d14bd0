/// <summary>A row of the CardJiBanActivateReward table.</summary>
public class Tab_CardJiBanActivateReward : TabRow
{
}
