/// <summary>A row of the LevelSealBase table.</summary>
public class Tab_LevelSealBase : TabRow
{
}
