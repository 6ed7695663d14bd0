/// <summary>A row of the ActWanGuMissionClass table.</summary>
public class Tab_ActWanGuMissionClass : TabRow
{
}
