/// <summary>A row of the DestinyTemperBase table.</summary>
public class Tab_DestinyTemperBase : TabRow
{
}
