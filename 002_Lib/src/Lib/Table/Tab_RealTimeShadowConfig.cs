/// <summary>A row of the RealTimeShadowConfig table.</summary>
public class Tab_RealTimeShadowConfig : TabRow
{
}
