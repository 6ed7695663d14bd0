/// <summary>A row of the BattlefieldCollectionRew table.</summary>
public class Tab_BattlefieldCollectionRew : TabRow
{
}
