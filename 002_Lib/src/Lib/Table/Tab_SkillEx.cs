/// <summary>A row of the SkillEx table.</summary>
public class Tab_SkillEx : TabRow
{
}
