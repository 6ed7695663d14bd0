/// <summary>A row of the TeamShip table.</summary>
public class Tab_TeamShip : TabRow
{
}
