/// <summary>A row of the MissionRoundConfig table.</summary>
public class Tab_MissionRoundConfig : TabRow
{
}
