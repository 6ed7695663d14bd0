/// <summary>A row of the WingBase table.</summary>
public class Tab_WingBase : TabRow
{
}
