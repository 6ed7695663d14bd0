/// <summary>A row of the AuctionType table.</summary>
public class Tab_AuctionType : TabRow
{
}
