/// <summary>A row of the TreasureHuntShopItem table.</summary>
public class Tab_TreasureHuntShopItem : TabRow
{
}
