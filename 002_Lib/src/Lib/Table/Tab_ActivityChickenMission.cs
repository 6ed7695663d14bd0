/// <summary>A row of the ActivityChickenMission table.</summary>
public class Tab_ActivityChickenMission : TabRow
{
}
