/// <summary>A row of the XingHunLevelUp table.</summary>
public class Tab_XingHunLevelUp : TabRow
{
}
