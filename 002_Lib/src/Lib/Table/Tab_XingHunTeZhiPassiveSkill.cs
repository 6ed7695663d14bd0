/// <summary>A row of the XingHunTeZhiPassiveSkill table.</summary>
public class Tab_XingHunTeZhiPassiveSkill : TabRow
{
}
