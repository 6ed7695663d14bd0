/// <summary>A row of the WishBase table.</summary>
public class Tab_WishBase : TabRow
{
}
