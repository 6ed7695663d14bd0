/// <summary>A row of the GuideBase table.</summary>
public class Tab_GuideBase : TabRow
{
}
