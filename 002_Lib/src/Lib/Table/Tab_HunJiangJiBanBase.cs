/// <summary>A row of the HunJiangJiBanBase table.</summary>
public class Tab_HunJiangJiBanBase : TabRow
{
}
