/// <summary>A row of the SkillCalculate table.</summary>
public class Tab_SkillCalculate : TabRow
{
}
