/// <summary>A row of the LevelSealAddExpRate table.</summary>
public class Tab_LevelSealAddExpRate : TabRow
{
}
