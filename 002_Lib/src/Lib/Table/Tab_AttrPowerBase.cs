/// <summary>A row of the AttrPowerBase table.</summary>
public class Tab_AttrPowerBase : TabRow
{
}
