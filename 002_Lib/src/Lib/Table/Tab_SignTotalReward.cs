/// <summary>A row of the SignTotalReward table.</summary>
public class Tab_SignTotalReward : TabRow
{
}
