/// <summary>A row of the SYHJuBaoFuDaiItem table.</summary>
public class Tab_SYHJuBaoFuDaiItem : TabRow
{
}
