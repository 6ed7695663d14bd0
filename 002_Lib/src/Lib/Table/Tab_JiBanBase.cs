/// <summary>A row of the JiBanBase table.</summary>
public class Tab_JiBanBase : TabRow
{
}
