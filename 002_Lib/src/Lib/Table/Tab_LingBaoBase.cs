/// <summary>A row of the LingBaoBase table.</summary>
public class Tab_LingBaoBase : TabRow
{
}
