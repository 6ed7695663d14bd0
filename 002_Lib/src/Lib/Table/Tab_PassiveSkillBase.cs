/// <summary>A row of the PassiveSkillBase table.</summary>
public class Tab_PassiveSkillBase : TabRow
{
}
