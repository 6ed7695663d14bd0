/// <summary>A row of the HunJiangItemLevelUp table.</summary>
public class Tab_HunJiangItemLevelUp : TabRow
{
}
