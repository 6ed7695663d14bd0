/// <summary>A row of the ShengLingBase table.</summary>
public class Tab_ShengLingBase : TabRow
{
}
