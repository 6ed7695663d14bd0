/// <summary>A row of the SYHXianYuMission table.</summary>
public class Tab_SYHXianYuMission : TabRow
{
}
