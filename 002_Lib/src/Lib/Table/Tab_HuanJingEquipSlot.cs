/// <summary>A row of the HuanJingEquipSlot table.</summary>
public class Tab_HuanJingEquipSlot : TabRow
{
}
