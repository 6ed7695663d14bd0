/// <summary>A row of the KaiFuPaiHangType table.</summary>
public class Tab_KaiFuPaiHangType : TabRow
{
}
