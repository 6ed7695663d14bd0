/// <summary>A row of the HunJiangSkillBase table.</summary>
public class Tab_HunJiangSkillBase : TabRow
{
}
