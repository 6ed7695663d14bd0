/// <summary>A row of the Vehicle table.</summary>
public class Tab_Vehicle : TabRow
{
}
