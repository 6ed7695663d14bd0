/// <summary>A row of the VipHaoLi table.</summary>
public class Tab_VipHaoLi : TabRow
{
}
