/// <summary>A row of the EquipExhibition table.</summary>
public class Tab_EquipExhibition : TabRow
{
}
