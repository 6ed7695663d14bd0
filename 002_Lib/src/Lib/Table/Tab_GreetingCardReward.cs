/// <summary>A row of the GreetingCardReward table.</summary>
public class Tab_GreetingCardReward : TabRow
{
}
