/// <summary>A row of the TaiGuRelicShopItem table.</summary>
public class Tab_TaiGuRelicShopItem : TabRow
{
}
