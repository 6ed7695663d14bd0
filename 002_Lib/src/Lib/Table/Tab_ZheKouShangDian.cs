/// <summary>A row of the ZheKouShangDian table.</summary>
public class Tab_ZheKouShangDian : TabRow
{
}
