/// <summary>A row of the SevenStartBaseLevelUp table.</summary>
public class Tab_SevenStartBaseLevelUp : TabRow
{
}
