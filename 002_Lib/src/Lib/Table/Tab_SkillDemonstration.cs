/// <summary>A row of the SkillDemonstration table.</summary>
public class Tab_SkillDemonstration : TabRow
{
}
