/// <summary>A row of the MissionGuide table.</summary>
public class Tab_MissionGuide : TabRow
{
}
