/// <summary>A row of the ActivityPrayShop table.</summary>
public class Tab_ActivityPrayShop : TabRow
{
}
