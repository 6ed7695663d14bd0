/// <summary>A row of the JiLingDestinyAddAttr table.</summary>
public class Tab_JiLingDestinyAddAttr : TabRow
{
}
