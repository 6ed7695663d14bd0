/// <summary>A row of the ChangeJob8Mission table.</summary>
public class Tab_ChangeJob8Mission : TabRow
{
}
