/// <summary>A row of the WarPetLevelUp table.</summary>
public class Tab_WarPetLevelUp : TabRow
{
}
