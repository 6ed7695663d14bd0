/// <summary>A row of the EquipFuLingAttr table.</summary>
public class Tab_EquipFuLingAttr : TabRow
{
}
