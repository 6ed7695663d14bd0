/// <summary>A row of the PlayerSkinBase table.</summary>
public class Tab_PlayerSkinBase : TabRow
{
}
