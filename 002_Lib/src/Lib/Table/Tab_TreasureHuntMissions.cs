/// <summary>A row of the TreasureHuntMissions table.</summary>
public class Tab_TreasureHuntMissions : TabRow
{
}
