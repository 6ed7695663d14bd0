/// <summary>A row of the OldGodUnitBase table.</summary>
public class Tab_OldGodUnitBase : TabRow
{
}
