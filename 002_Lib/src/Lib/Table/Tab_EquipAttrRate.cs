/// <summary>A row of the EquipAttrRate table.</summary>
public class Tab_EquipAttrRate : TabRow
{
}
