/// <summary>A row of the WarPetRandomStar table.</summary>
public class Tab_WarPetRandomStar : TabRow
{
}
