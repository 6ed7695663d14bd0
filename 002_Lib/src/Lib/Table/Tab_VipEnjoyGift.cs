/// <summary>A row of the VipEnjoyGift table.</summary>
public class Tab_VipEnjoyGift : TabRow
{
}
