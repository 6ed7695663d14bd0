/// <summary>A row of the FuLiDaTing table.</summary>
public class Tab_FuLiDaTing : TabRow
{
}
