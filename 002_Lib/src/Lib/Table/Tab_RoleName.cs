/// <summary>A row of the RoleName table.</summary>
public class Tab_RoleName : TabRow
{
}
