/// <summary>A row of the DestinyBloodBase table.</summary>
public class Tab_DestinyBloodBase : TabRow
{
}
