/// <summary>A row of the MarryTitleBase table.</summary>
public class Tab_MarryTitleBase : TabRow
{
}
