/// <summary>A row of the WarPetItemDecompose table.</summary>
public class Tab_WarPetItemDecompose : TabRow
{
}
