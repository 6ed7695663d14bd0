/// <summary>A row of the SkillAddValue table.</summary>
public class Tab_SkillAddValue : TabRow
{
}
