/// <summary>A row of the SkillSkinBase table.</summary>
public class Tab_SkillSkinBase : TabRow
{
}
