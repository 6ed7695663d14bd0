/// <summary>A row of the OfflineCompetitionPlayerShowPostion table.</summary>
public class Tab_OfflineCompetitionPlayerShowPostion : TabRow
{
}
