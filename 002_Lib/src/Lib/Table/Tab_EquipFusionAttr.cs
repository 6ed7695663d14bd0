/// <summary>A row of the EquipFusionAttr table.</summary>
public class Tab_EquipFusionAttr : TabRow
{
}
