/// <summary>A row of the TiKuanJiAward table.</summary>
public class Tab_TiKuanJiAward : TabRow
{
}
