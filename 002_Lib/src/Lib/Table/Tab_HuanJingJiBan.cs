/// <summary>A row of the HuanJingJiBan table.</summary>
public class Tab_HuanJingJiBan : TabRow
{
}
