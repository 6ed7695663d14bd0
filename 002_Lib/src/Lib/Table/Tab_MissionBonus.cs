/// <summary>A row of the MissionBonus table.</summary>
public class Tab_MissionBonus : TabRow
{
}
