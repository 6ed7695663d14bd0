/// <summary>A row of the WarPetBase table.</summary>
public class Tab_WarPetBase : TabRow
{
}
