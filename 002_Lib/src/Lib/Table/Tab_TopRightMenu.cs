/// <summary>A row of the TopRightMenu table.</summary>
public class Tab_TopRightMenu : TabRow
{
}
