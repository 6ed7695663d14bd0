/// <summary>A row of the SignInReward table.</summary>
public class Tab_SignInReward : TabRow
{
}
