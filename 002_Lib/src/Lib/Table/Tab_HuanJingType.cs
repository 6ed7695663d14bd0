/// <summary>A row of the HuanJingType table.</summary>
public class Tab_HuanJingType : TabRow
{
}
