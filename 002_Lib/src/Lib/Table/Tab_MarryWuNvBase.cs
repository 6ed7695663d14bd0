/// <summary>A row of the MarryWuNvBase table.</summary>
public class Tab_MarryWuNvBase : TabRow
{
}
