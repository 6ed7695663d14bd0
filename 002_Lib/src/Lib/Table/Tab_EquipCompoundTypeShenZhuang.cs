/// <summary>A row of the EquipCompoundTypeShenZhuang table.</summary>
public class Tab_EquipCompoundTypeShenZhuang : TabRow
{
}
