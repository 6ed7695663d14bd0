/// <summary>A row of the StarSoulUnitLevel table.</summary>
public class Tab_StarSoulUnitLevel : TabRow
{
}
