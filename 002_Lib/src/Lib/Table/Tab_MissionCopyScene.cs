/// <summary>A row of the MissionCopyScene table.</summary>
public class Tab_MissionCopyScene : TabRow
{
}
