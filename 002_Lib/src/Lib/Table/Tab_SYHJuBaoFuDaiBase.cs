/// <summary>A row of the SYHJuBaoFuDaiBase table.</summary>
public class Tab_SYHJuBaoFuDaiBase : TabRow
{
}
