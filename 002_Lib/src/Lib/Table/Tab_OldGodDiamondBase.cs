/// <summary>A row of the OldGodDiamondBase table.</summary>
public class Tab_OldGodDiamondBase : TabRow
{
}
