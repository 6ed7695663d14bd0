/// <summary>A row of the BenYuanItemLevelUp table.</summary>
public class Tab_BenYuanItemLevelUp : TabRow
{
}
