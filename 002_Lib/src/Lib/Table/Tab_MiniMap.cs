/// <summary>A row of the MiniMap table.</summary>
public class Tab_MiniMap : TabRow
{
}
