/// <summary>A row of the EquipAttr table.</summary>
public class Tab_EquipAttr : TabRow
{
}
