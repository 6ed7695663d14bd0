/// <summary>A row of the SYHFestivalCarnivalMission table.</summary>
public class Tab_SYHFestivalCarnivalMission : TabRow
{
}
