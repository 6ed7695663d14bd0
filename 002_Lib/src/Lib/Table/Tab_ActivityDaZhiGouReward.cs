/// <summary>A row of the ActivityDaZhiGouReward table.</summary>
public class Tab_ActivityDaZhiGouReward : TabRow
{
}
