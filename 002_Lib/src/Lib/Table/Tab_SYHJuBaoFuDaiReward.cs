/// <summary>A row of the SYHJuBaoFuDaiReward table.</summary>
public class Tab_SYHJuBaoFuDaiReward : TabRow
{
}
