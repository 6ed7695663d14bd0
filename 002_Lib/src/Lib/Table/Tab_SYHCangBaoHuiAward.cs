/// <summary>A row of the SYHCangBaoHuiAward table.</summary>
public class Tab_SYHCangBaoHuiAward : TabRow
{
}
