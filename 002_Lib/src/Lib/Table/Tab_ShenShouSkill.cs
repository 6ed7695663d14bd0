/// <summary>A row of the ShenShouSkill table.</summary>
public class Tab_ShenShouSkill : TabRow
{
}
