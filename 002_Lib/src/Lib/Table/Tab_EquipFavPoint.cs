/// <summary>A row of the EquipFavPoint table.</summary>
public class Tab_EquipFavPoint : TabRow
{
}
