/// <summary>A row of the PlayerSkinPart table.</summary>
public class Tab_PlayerSkinPart : TabRow
{
}
