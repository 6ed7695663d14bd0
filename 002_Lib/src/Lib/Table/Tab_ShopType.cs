/// <summary>A row of the ShopType table.</summary>
public class Tab_ShopType : TabRow
{
}
