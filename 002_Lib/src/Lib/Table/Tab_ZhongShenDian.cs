/// <summary>A row of the ZhongShenDian table.</summary>
public class Tab_ZhongShenDian : TabRow
{
}
