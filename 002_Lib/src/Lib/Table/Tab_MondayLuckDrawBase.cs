/// <summary>A row of the MondayLuckDrawBase table.</summary>
public class Tab_MondayLuckDrawBase : TabRow
{
}
