/// <summary>A row of the ShengLingLevelUp table.</summary>
public class Tab_ShengLingLevelUp : TabRow
{
}
