/// <summary>A row of the JiLingTransformationAttr table.</summary>
public class Tab_JiLingTransformationAttr : TabRow
{
}
