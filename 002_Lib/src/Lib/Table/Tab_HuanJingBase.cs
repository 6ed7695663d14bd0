/// <summary>A row of the HuanJingBase table.</summary>
public class Tab_HuanJingBase : TabRow
{
}
