/// <summary>A row of the EquipAttrValue table.</summary>
public class Tab_EquipAttrValue : TabRow
{
}
