/// <summary>A row of the JieYuanBase table.</summary>
public class Tab_JieYuanBase : TabRow
{
}
