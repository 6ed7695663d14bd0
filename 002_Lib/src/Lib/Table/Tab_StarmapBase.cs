/// <summary>A row of the StarmapBase table.</summary>
public class Tab_StarmapBase : TabRow
{
}
