/// <summary>A row of the SYHJuBaoPenReward table.</summary>
public class Tab_SYHJuBaoPenReward : TabRow
{
}
