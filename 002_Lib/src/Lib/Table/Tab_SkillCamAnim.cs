/// <summary>A row of the SkillCamAnim table.</summary>
public class Tab_SkillCamAnim : TabRow
{
}
