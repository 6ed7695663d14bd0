/// <summary>A row of the SYHZaDanPingGuoNumReward table.</summary>
public class Tab_SYHZaDanPingGuoNumReward : TabRow
{
}
