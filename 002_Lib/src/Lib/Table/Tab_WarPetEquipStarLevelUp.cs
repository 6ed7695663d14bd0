/// <summary>A row of the WarPetEquipStarLevelUp table.</summary>
public class Tab_WarPetEquipStarLevelUp : TabRow
{
}
