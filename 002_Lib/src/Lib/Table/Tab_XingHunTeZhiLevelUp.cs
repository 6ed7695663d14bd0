/// <summary>A row of the XingHunTeZhiLevelUp table.</summary>
public class Tab_XingHunTeZhiLevelUp : TabRow
{
}
