/// <summary>A row of the SkillBase table.</summary>
public class Tab_SkillBase : TabRow
{
}
