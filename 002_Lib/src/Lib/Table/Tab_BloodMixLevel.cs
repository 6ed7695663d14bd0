/// <summary>A row of the BloodMixLevel table.</summary>
public class Tab_BloodMixLevel : TabRow
{
}
