/// <summary>A row of the EquipFusionBase table.</summary>
public class Tab_EquipFusionBase : TabRow
{
}
