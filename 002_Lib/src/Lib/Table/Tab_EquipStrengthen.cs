/// <summary>A row of the EquipStrengthen table.</summary>
public class Tab_EquipStrengthen : TabRow
{
}
