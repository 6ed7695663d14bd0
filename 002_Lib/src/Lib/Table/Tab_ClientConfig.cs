/// <summary>A row of the ClientConfig table.</summary>
public class Tab_ClientConfig : TabRow
{
}
