/// <summary>A row of the GuideType table.</summary>
public class Tab_GuideType : TabRow
{
}
