/// <summary>A row of the ActWanGuMissionBase table.</summary>
public class Tab_ActWanGuMissionBase : TabRow
{
}
