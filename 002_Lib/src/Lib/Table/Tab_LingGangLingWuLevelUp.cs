/// <summary>A row of the LingGangLingWuLevelUp table.</summary>
public class Tab_LingGangLingWuLevelUp : TabRow
{
}
