/// <summary>A row of the WarPetEquipLevelUp table.</summary>
public class Tab_WarPetEquipLevelUp : TabRow
{
}
