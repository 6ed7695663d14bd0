/// <summary>A row of the MingGeBase table.</summary>
public class Tab_MingGeBase : TabRow
{
}
