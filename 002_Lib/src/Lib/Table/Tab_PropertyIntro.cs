/// <summary>A row of the PropertyIntro table.</summary>
public class Tab_PropertyIntro : TabRow
{
}
