/// <summary>A row of the UISubPanelPath table.</summary>
public class Tab_UISubPanelPath : TabRow
{
}
