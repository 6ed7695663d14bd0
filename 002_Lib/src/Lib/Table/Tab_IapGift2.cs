/// <summary>A row of the IapGift2 table.</summary>
public class Tab_IapGift2 : TabRow
{
}
