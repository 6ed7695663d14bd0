/// <summary>A row of the MarryXinWuBase table.</summary>
public class Tab_MarryXinWuBase : TabRow
{
}
