/// <summary>A row of the DestinyTemperRate table.</summary>
public class Tab_DestinyTemperRate : TabRow
{
}
