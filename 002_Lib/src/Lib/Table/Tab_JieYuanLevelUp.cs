/// <summary>A row of the JieYuanLevelUp table.</summary>
public class Tab_JieYuanLevelUp : TabRow
{
}
