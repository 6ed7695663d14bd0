/// <summary>A row of the ShenWangZhanJiaCsReward table.</summary>
public class Tab_ShenWangZhanJiaCsReward : TabRow
{
}
