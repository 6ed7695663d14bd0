/// <summary>A row of the EquipSlotStrengthen table.</summary>
public class Tab_EquipSlotStrengthen : TabRow
{
}
