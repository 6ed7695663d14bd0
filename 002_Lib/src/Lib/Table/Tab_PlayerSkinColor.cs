/// <summary>A row of the PlayerSkinColor table.</summary>
public class Tab_PlayerSkinColor : TabRow
{
}
