/// <summary>A row of the BloodPossessed table.</summary>
public class Tab_BloodPossessed : TabRow
{
}
