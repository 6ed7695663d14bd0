/// <summary>A row of the HunJiangJiBanLevelUp table.</summary>
public class Tab_HunJiangJiBanLevelUp : TabRow
{
}
