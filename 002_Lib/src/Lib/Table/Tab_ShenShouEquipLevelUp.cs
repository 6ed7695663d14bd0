/// <summary>A row of the ShenShouEquipLevelUp table.</summary>
public class Tab_ShenShouEquipLevelUp : TabRow
{
}
