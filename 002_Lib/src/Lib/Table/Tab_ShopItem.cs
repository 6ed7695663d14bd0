/// <summary>A row of the ShopItem table.</summary>
public class Tab_ShopItem : TabRow
{
}
