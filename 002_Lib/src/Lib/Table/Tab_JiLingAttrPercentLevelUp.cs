/// <summary>A row of the JiLingAttrPercentLevelUp table.</summary>
public class Tab_JiLingAttrPercentLevelUp : TabRow
{
}
