/// <summary>A row of the VipDayGift table.</summary>
public class Tab_VipDayGift : TabRow
{
}
