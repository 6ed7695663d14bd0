/// <summary>A row of the DestinyBloodItem table.</summary>
public class Tab_DestinyBloodItem : TabRow
{
}
