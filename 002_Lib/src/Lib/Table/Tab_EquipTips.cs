/// <summary>A row of the EquipTips table.</summary>
public class Tab_EquipTips : TabRow
{
}
