/// <summary>A row of the JuHunLevelUp table.</summary>
public class Tab_JuHunLevelUp : TabRow
{
}
