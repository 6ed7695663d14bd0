/// <summary>A row of the HairModel table.</summary>
public class Tab_HairModel : TabRow
{
}
