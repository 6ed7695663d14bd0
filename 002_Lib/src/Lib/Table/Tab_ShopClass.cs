/// <summary>A row of the ShopClass table.</summary>
public class Tab_ShopClass : TabRow
{
}
