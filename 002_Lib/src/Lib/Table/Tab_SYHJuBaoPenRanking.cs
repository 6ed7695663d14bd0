/// <summary>A row of the SYHJuBaoPenRanking table.</summary>
public class Tab_SYHJuBaoPenRanking : TabRow
{
}
