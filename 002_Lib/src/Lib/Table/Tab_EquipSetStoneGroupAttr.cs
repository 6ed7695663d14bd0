/// <summary>A row of the EquipSetStoneGroupAttr table.</summary>
public class Tab_EquipSetStoneGroupAttr : TabRow
{
}
