/// <summary>A row of the WarPetSkillLimit table.</summary>
public class Tab_WarPetSkillLimit : TabRow
{
}
