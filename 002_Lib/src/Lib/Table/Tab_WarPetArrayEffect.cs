/// <summary>A row of the WarPetArrayEffect table.</summary>
public class Tab_WarPetArrayEffect : TabRow
{
}
