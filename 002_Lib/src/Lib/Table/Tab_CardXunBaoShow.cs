/// <summary>A row of the CardXunBaoShow table.</summary>
public class Tab_CardXunBaoShow : TabRow
{
}
