/// <summary>A row of the GetPathBase table.</summary>
public class Tab_GetPathBase : TabRow
{
}
