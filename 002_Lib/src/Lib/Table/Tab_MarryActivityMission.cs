/// <summary>A row of the MarryActivityMission table.</summary>
public class Tab_MarryActivityMission : TabRow
{
}
