/// <summary>A row of the BottomRightMenu table.</summary>
public class Tab_BottomRightMenu : TabRow
{
}
