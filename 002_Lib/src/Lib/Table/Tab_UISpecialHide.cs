/// <summary>A row of the UISpecialHide table.</summary>
public class Tab_UISpecialHide : TabRow
{
}
