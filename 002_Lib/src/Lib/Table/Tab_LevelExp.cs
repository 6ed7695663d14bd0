/// <summary>A row of the LevelExp table.</summary>
public class Tab_LevelExp : TabRow
{
}
