/// <summary>A row of the CardXunBaoBase table.</summary>
public class Tab_CardXunBaoBase : TabRow
{
}
