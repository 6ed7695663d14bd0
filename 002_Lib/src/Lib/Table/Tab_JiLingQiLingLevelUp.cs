/// <summary>A row of the JiLingQiLingLevelUp table.</summary>
public class Tab_JiLingQiLingLevelUp : TabRow
{
}
