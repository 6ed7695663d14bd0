/// <summary>A row of the LadderMission table.</summary>
public class Tab_LadderMission : TabRow
{
}
