/// <summary>A row of the SkillList table.</summary>
public class Tab_SkillList : TabRow
{
}
