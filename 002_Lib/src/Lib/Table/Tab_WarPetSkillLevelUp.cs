/// <summary>A row of the WarPetSkillLevelUp table.</summary>
public class Tab_WarPetSkillLevelUp : TabRow
{
}
