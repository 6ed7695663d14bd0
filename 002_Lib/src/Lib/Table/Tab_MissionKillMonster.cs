/// <summary>A row of the MissionKillMonster table.</summary>
public class Tab_MissionKillMonster : TabRow
{
}
