/// <summary>A row of the UIModel table.</summary>
public class Tab_UIModel : TabRow
{
}
