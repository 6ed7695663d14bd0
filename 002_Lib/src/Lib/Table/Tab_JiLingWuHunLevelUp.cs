/// <summary>A row of the JiLingWuHunLevelUp table.</summary>
public class Tab_JiLingWuHunLevelUp : TabRow
{
}
