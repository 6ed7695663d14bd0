/// <summary>A row of the HunJiangJiBanSkill table.</summary>
public class Tab_HunJiangJiBanSkill : TabRow
{
}
