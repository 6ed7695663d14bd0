/// <summary>A row of the GrowUpBag table.</summary>
public class Tab_GrowUpBag : TabRow
{
}
