/// <summary>A row of the AuctionClass table.</summary>
public class Tab_AuctionClass : TabRow
{
}
