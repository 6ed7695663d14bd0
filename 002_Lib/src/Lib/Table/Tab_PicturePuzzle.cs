/// <summary>A row of the PicturePuzzle table.</summary>
public class Tab_PicturePuzzle : TabRow
{
}
