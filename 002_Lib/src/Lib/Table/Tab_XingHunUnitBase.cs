/// <summary>A row of the XingHunUnitBase table.</summary>
public class Tab_XingHunUnitBase : TabRow
{
}
