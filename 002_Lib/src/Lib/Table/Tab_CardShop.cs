/// <summary>A row of the CardShop table.</summary>
public class Tab_CardShop : TabRow
{
}
