/// <summary>A row of the StarSoulLevel table.</summary>
public class Tab_StarSoulLevel : TabRow
{
}
