/// <summary>A row of the TopLeftMenu table.</summary>
public class Tab_TopLeftMenu : TabRow
{
}
