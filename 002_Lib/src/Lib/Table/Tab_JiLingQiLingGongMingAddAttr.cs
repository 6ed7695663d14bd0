/// <summary>A row of the JiLingQiLingGongMingAddAttr table.</summary>
public class Tab_JiLingQiLingGongMingAddAttr : TabRow
{
}
