/// <summary>A row of the JieYuanSuit table.</summary>
public class Tab_JieYuanSuit : TabRow
{
}
