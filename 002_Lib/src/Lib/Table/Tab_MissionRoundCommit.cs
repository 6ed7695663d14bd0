/// <summary>A row of the MissionRoundCommit table.</summary>
public class Tab_MissionRoundCommit : TabRow
{
}
