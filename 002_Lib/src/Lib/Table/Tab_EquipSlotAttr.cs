/// <summary>A row of the EquipSlotAttr table.</summary>
public class Tab_EquipSlotAttr : TabRow
{
}
