/// <summary>A row of the WarPetCompound table.</summary>
public class Tab_WarPetCompound : TabRow
{
}
