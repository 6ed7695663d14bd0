/// <summary>A row of the ChapterCardBase table.</summary>
public class Tab_ChapterCardBase : TabRow
{
}
