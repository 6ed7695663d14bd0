/// <summary>A row of the RoleBaseAttr table.</summary>
public class Tab_RoleBaseAttr : TabRow
{
}
