/// <summary>A row of the SYHYuanBaoInvestType table.</summary>
public class Tab_SYHYuanBaoInvestType : TabRow
{
}
