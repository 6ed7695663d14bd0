/// <summary>A row of the MissionUseItem table.</summary>
public class Tab_MissionUseItem : TabRow
{
}
