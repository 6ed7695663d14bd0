/// <summary>A row of the WarPetSkill table.</summary>
public class Tab_WarPetSkill : TabRow
{
}
