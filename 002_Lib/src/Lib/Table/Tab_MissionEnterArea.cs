/// <summary>A row of the MissionEnterArea table.</summary>
public class Tab_MissionEnterArea : TabRow
{
}
