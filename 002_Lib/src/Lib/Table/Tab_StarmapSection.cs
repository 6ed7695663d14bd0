/// <summary>A row of the StarmapSection table.</summary>
public class Tab_StarmapSection : TabRow
{
}
