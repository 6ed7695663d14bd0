/// <summary>A row of the MarryShowItem table.</summary>
public class Tab_MarryShowItem : TabRow
{
}
