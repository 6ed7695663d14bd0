/// <summary>A row of the ActWanGuMissionSubClass table.</summary>
public class Tab_ActWanGuMissionSubClass : TabRow
{
}
