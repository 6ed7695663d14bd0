/// <summary>A row of the VIPLimit table.</summary>
public class Tab_VIPLimit : TabRow
{
}
