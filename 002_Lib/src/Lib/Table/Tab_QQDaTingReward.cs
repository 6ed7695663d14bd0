/// <summary>A row of the QQDaTingReward table.</summary>
public class Tab_QQDaTingReward : TabRow
{
}
