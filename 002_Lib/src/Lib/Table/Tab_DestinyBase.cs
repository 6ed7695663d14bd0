/// <summary>A row of the DestinyBase table.</summary>
public class Tab_DestinyBase : TabRow
{
}
