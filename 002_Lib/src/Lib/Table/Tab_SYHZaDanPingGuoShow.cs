/// <summary>A row of the SYHZaDanPingGuoShow table.</summary>
public class Tab_SYHZaDanPingGuoShow : TabRow
{
}
