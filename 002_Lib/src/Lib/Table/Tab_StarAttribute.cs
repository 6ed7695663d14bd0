/// <summary>A row of the StarAttribute table.</summary>
public class Tab_StarAttribute : TabRow
{
}
