/// <summary>A row of the SYHXianYuShengHuiBase table.</summary>
public class Tab_SYHXianYuShengHuiBase : TabRow
{
}
