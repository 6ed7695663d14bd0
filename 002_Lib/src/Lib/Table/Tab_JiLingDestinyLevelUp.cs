/// <summary>A row of the JiLingDestinyLevelUp table.</summary>
public class Tab_JiLingDestinyLevelUp : TabRow
{
}
