/// <summary>A row of the UIText table.</summary>
public class Tab_UIText : TabRow
{
}
