/// <summary>A row of the HunJiangSkillValue table.</summary>
public class Tab_HunJiangSkillValue : TabRow
{
}
