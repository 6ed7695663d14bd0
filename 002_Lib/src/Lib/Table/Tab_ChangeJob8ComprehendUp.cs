/// <summary>A row of the ChangeJob8ComprehendUp table.</summary>
public class Tab_ChangeJob8ComprehendUp : TabRow
{
}
