/// <summary>A row of the LingBaoLevelUp table.</summary>
public class Tab_LingBaoLevelUp : TabRow
{
}
