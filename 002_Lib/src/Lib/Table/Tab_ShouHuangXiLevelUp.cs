/// <summary>A row of the ShouHuangXiLevelUp table.</summary>
public class Tab_ShouHuangXiLevelUp : TabRow
{
}
