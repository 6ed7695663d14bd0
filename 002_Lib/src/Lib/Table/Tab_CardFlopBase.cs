/// <summary>A row of the CardFlopBase table.</summary>
public class Tab_CardFlopBase : TabRow
{
}
