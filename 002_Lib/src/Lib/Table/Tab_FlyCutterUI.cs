/// <summary>A row of the FlyCutterUI table.</summary>
public class Tab_FlyCutterUI : TabRow
{
}
