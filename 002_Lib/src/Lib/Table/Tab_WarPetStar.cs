/// <summary>A row of the WarPetStar table.</summary>
public class Tab_WarPetStar : TabRow
{
}
