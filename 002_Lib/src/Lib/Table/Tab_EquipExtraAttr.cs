/// <summary>A row of the EquipExtraAttr table.</summary>
public class Tab_EquipExtraAttr : TabRow
{
}
