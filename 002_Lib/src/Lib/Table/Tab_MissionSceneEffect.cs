/// <summary>A row of the MissionSceneEffect table.</summary>
public class Tab_MissionSceneEffect : TabRow
{
}
