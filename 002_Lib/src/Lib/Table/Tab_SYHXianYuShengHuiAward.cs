/// <summary>A row of the SYHXianYuShengHuiAward table.</summary>
public class Tab_SYHXianYuShengHuiAward : TabRow
{
}
