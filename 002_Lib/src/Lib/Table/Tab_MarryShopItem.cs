/// <summary>A row of the MarryShopItem table.</summary>
public class Tab_MarryShopItem : TabRow
{
}
