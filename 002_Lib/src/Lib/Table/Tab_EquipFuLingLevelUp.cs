/// <summary>A row of the EquipFuLingLevelUp table.</summary>
public class Tab_EquipFuLingLevelUp : TabRow
{
}
