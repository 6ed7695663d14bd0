/// <summary>A row of the PetMount table.</summary>
public class Tab_PetMount : TabRow
{
}
