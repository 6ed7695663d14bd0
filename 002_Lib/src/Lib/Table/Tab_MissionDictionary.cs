/// <summary>A row of the MissionDictionary table.</summary>
public class Tab_MissionDictionary : TabRow
{
}
