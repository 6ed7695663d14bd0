/// <summary>A row of the EquipRandomAttr table.</summary>
public class Tab_EquipRandomAttr : TabRow
{
}
