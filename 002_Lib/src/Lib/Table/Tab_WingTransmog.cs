/// <summary>A row of the WingTransmog table.</summary>
public class Tab_WingTransmog : TabRow
{
}
