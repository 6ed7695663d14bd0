/// <summary>A row of the MissionLootItem table.</summary>
public class Tab_MissionLootItem : TabRow
{
}
