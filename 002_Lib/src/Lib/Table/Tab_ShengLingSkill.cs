/// <summary>A row of the ShengLingSkill table.</summary>
public class Tab_ShengLingSkill : TabRow
{
}
