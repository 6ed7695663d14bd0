/// <summary>A row of the VIPPower table.</summary>
public class Tab_VIPPower : TabRow
{
}
