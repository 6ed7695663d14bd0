/// <summary>A row of the HuanJingLevel table.</summary>
public class Tab_HuanJingLevel : TabRow
{
}
