/// <summary>A row of the MissionLimit table.</summary>
public class Tab_MissionLimit : TabRow
{
}
