/// <summary>A row of the SevenStartBase table.</summary>
public class Tab_SevenStartBase : TabRow
{
}
