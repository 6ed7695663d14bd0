/// <summary>A row of the MissionPuzzle table.</summary>
public class Tab_MissionPuzzle : TabRow
{
}
