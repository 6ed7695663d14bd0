/// <summary>A row of the LuckyRollMission table.</summary>
public class Tab_LuckyRollMission : TabRow
{
}
