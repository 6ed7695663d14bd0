/// <summary>A row of the LotteryMission table.</summary>
public class Tab_LotteryMission : TabRow
{
}
