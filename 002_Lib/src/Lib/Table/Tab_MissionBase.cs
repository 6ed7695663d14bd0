/// <summary>A row of the MissionBase table.</summary>
public class Tab_MissionBase : TabRow
{
}
