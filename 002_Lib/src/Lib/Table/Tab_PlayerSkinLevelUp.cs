/// <summary>A row of the PlayerSkinLevelUp table.</summary>
public class Tab_PlayerSkinLevelUp : TabRow
{
}
