/// <summary>A row of the CardBase table.</summary>
public class Tab_CardBase : TabRow
{
}
