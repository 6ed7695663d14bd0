/// <summary>A row of the OccupationBase table.</summary>
public class Tab_OccupationBase : TabRow
{
}
