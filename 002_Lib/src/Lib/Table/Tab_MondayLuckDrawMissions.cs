/// <summary>A row of the MondayLuckDrawMissions table.</summary>
public class Tab_MondayLuckDrawMissions : TabRow
{
}
