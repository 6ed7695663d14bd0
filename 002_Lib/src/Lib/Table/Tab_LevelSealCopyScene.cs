/// <summary>A row of the LevelSealCopyScene table.</summary>
public class Tab_LevelSealCopyScene : TabRow
{
}
