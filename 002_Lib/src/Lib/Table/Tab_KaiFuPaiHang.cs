/// <summary>A row of the KaiFuPaiHang table.</summary>
public class Tab_KaiFuPaiHang : TabRow
{
}
