/// <summary>A row of the SkillDelay table.</summary>
public class Tab_SkillDelay : TabRow
{
}
