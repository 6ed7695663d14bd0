/// <summary>A row of the WarPetArrayTechniqueLevelUp table.</summary>
public class Tab_WarPetArrayTechniqueLevelUp : TabRow
{
}
