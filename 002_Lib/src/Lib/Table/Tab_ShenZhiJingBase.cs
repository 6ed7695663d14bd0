/// <summary>A row of the ShenZhiJingBase table.</summary>
public class Tab_ShenZhiJingBase : TabRow
{
}
