/// <summary>A row of the WorldCupCountry table.</summary>
public class Tab_WorldCupCountry : TabRow
{
}
