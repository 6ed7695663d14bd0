/// <summary>A row of the EquipCompoundType table.</summary>
public class Tab_EquipCompoundType : TabRow
{
}
