/// <summary>A row of the StarSoulUnitBase table.</summary>
public class Tab_StarSoulUnitBase : TabRow
{
}
