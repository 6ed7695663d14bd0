/// <summary>A row of the ItemLocation table.</summary>
public class Tab_ItemLocation : TabRow
{
}
