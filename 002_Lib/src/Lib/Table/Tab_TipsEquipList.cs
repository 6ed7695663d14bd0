/// <summary>A row of the TipsEquipList table.</summary>
public class Tab_TipsEquipList : TabRow
{
}
