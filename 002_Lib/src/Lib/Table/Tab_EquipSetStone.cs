/// <summary>A row of the EquipSetStone table.</summary>
public class Tab_EquipSetStone : TabRow
{
}
