/// <summary>A row of the AncientSealShopItem table.</summary>
public class Tab_AncientSealShopItem : TabRow
{
}
