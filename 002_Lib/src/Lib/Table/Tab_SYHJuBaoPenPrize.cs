/// <summary>A row of the SYHJuBaoPenPrize table.</summary>
public class Tab_SYHJuBaoPenPrize : TabRow
{
}
