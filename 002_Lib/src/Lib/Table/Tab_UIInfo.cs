/// <summary>A row of the UIInfo table.</summary>
public class Tab_UIInfo : TabRow
{
}
