/// <summary>A row of the LevelSealAttr table.</summary>
public class Tab_LevelSealAttr : TabRow
{
}
