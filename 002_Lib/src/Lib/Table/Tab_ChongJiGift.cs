/// <summary>A row of the ChongJiGift table.</summary>
public class Tab_ChongJiGift : TabRow
{
}
