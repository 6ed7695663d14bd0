/// <summary>A row of the ActivityChickenGift table.</summary>
public class Tab_ActivityChickenGift : TabRow
{
}
