/// <summary>A row of the EquipSource table.</summary>
public class Tab_EquipSource : TabRow
{
}
