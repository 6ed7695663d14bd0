/// <summary>A row of the WarPetTalent table.</summary>
public class Tab_WarPetTalent : TabRow
{
}
