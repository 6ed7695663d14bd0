/// <summary>A row of the RMBAttribute table.</summary>
public class Tab_RMBAttribute : TabRow
{
}
