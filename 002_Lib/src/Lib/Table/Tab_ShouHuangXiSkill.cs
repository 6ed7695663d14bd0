/// <summary>A row of the ShouHuangXiSkill table.</summary>
public class Tab_ShouHuangXiSkill : TabRow
{
}
