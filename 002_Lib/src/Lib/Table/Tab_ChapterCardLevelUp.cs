/// <summary>A row of the ChapterCardLevelUp table.</summary>
public class Tab_ChapterCardLevelUp : TabRow
{
}
