/// <summary>A row of the MissionRoundBonus table.</summary>
public class Tab_MissionRoundBonus : TabRow
{
}
