/// <summary>A row of the DiamondAttribute table.</summary>
public class Tab_DiamondAttribute : TabRow
{
}
