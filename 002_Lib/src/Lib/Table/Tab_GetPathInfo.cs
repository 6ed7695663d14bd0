/// <summary>A row of the GetPathInfo table.</summary>
public class Tab_GetPathInfo : TabRow
{
}
