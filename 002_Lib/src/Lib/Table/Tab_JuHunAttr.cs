/// <summary>A row of the JuHunAttr table.</summary>
public class Tab_JuHunAttr : TabRow
{
}
