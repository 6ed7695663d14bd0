/// <summary>A row of the HunJiangShanghenParam table.</summary>
public class Tab_HunJiangShanghenParam : TabRow
{
}
