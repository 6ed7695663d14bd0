/// <summary>A row of the SYHZaDanPingGuo table.</summary>
public class Tab_SYHZaDanPingGuo : TabRow
{
}
