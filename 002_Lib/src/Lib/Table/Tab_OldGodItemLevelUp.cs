/// <summary>A row of the OldGodItemLevelUp table.</summary>
public class Tab_OldGodItemLevelUp : TabRow
{
}
