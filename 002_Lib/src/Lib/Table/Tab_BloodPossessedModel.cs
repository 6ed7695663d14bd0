/// <summary>A row of the BloodPossessedModel table.</summary>
public class Tab_BloodPossessedModel : TabRow
{
}
