/// <summary>A row of the LingGangSkillBase table.</summary>
public class Tab_LingGangSkillBase : TabRow
{
}
