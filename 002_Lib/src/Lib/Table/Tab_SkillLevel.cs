/// <summary>A row of the SkillLevel table.</summary>
public class Tab_SkillLevel : TabRow
{
}
