/// <summary>A row of the AuctionItem table.</summary>
public class Tab_AuctionItem : TabRow
{
}
