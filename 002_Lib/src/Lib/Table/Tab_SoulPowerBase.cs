/// <summary>A row of the SoulPowerBase table.</summary>
public class Tab_SoulPowerBase : TabRow
{
}
