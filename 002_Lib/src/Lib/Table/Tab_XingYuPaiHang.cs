/// <summary>A row of the XingYuPaiHang table.</summary>
public class Tab_XingYuPaiHang : TabRow
{
}
