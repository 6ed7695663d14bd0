/// <summary>A row of the XingYunGuideEvent table.</summary>
public class Tab_XingYunGuideEvent : TabRow
{
}
