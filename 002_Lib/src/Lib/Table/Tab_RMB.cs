/// <summary>A row of the RMB table.</summary>
public class Tab_RMB : TabRow
{
}
