/// <summary>A row of the PlayerLevelAttr table.</summary>
public class Tab_PlayerLevelAttr : TabRow
{
}
