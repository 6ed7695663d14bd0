/// <summary>A row of the XingHunItemBase table.</summary>
public class Tab_XingHunItemBase : TabRow
{
}
