/// <summary>A row of the TitleBase table.</summary>
public class Tab_TitleBase : TabRow
{
}
