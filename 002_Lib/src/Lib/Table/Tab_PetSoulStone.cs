/// <summary>A row of the PetSoulStone table.</summary>
public class Tab_PetSoulStone : TabRow
{
}
