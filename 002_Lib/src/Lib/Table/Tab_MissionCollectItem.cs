/// <summary>A row of the MissionCollectItem table.</summary>
public class Tab_MissionCollectItem : TabRow
{
}
