/// <summary>A row of the SYHYuanBaoInvest table.</summary>
public class Tab_SYHYuanBaoInvest : TabRow
{
}
