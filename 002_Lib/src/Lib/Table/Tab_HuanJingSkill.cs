/// <summary>A row of the HuanJingSkill table.</summary>
public class Tab_HuanJingSkill : TabRow
{
}
