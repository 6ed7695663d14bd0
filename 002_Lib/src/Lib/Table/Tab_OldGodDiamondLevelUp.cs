/// <summary>A row of the OldGodDiamondLevelUp table.</summary>
public class Tab_OldGodDiamondLevelUp : TabRow
{
}
