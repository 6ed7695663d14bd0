/// <summary>A row of the MopUpBase table.</summary>
public class Tab_MopUpBase : TabRow
{
}
