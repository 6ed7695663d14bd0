/// <summary>A row of the LingGangSkillLevelUp table.</summary>
public class Tab_LingGangSkillLevelUp : TabRow
{
}
