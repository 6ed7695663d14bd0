/// <summary>A row of the GodWordBase table.</summary>
public class Tab_GodWordBase : TabRow
{
}
