/// <summary>A row of the FittingBase table.</summary>
public class Tab_FittingBase : TabRow
{
}
