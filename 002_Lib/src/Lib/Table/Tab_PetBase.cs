/// <summary>A row of the PetBase table.</summary>
public class Tab_PetBase : TabRow
{
}
