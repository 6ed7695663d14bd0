/// <summary>A row of the WarPetModel table.</summary>
public class Tab_WarPetModel : TabRow
{
}
