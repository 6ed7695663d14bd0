/// <summary>A row of the MissionRoundLevel table.</summary>
public class Tab_MissionRoundLevel : TabRow
{
}
