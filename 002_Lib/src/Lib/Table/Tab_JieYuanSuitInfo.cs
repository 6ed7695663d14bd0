/// <summary>A row of the JieYuanSuitInfo table.</summary>
public class Tab_JieYuanSuitInfo : TabRow
{
}
