/// <summary>A row of the MissionFailedBase table.</summary>
public class Tab_MissionFailedBase : TabRow
{
}
