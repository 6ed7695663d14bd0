/// <summary>A row of the QQDaWanKaReward table.</summary>
public class Tab_QQDaWanKaReward : TabRow
{
}
