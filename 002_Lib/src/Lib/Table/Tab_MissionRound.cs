/// <summary>A row of the MissionRound table.</summary>
public class Tab_MissionRound : TabRow
{
}
