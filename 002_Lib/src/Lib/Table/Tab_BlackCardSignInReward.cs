/// <summary>A row of the BlackCardSignInReward table.</summary>
public class Tab_BlackCardSignInReward : TabRow
{
}
