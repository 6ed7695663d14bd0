/// <summary>A row of the EquipRecast table.</summary>
public class Tab_EquipRecast : TabRow
{
}
