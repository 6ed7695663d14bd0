/// <summary>A row of the ShenWangZhanJiaPaintingReward table.</summary>
public class Tab_ShenWangZhanJiaPaintingReward : TabRow
{
}
