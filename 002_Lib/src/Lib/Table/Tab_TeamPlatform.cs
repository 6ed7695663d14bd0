/// <summary>A row of the TeamPlatform table.</summary>
public class Tab_TeamPlatform : TabRow
{
}
