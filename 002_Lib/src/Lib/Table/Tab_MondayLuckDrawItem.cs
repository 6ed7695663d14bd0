/// <summary>A row of the MondayLuckDrawItem table.</summary>
public class Tab_MondayLuckDrawItem : TabRow
{
}
