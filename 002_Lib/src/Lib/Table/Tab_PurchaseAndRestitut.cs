/// <summary>A row of the PurchaseAndRestitut table.</summary>
public class Tab_PurchaseAndRestitut : TabRow
{
}
