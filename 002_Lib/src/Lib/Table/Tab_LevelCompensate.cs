/// <summary>A row of the LevelCompensate table.</summary>
public class Tab_LevelCompensate : TabRow
{
}
