/// <summary>A row of the IapGift table.</summary>
public class Tab_IapGift : TabRow
{
}
