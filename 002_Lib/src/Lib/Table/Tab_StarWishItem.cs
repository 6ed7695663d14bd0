/// <summary>A row of the StarWishItem table.</summary>
public class Tab_StarWishItem : TabRow
{
}
