/// <summary>A row of the StarCraftSet table.</summary>
public class Tab_StarCraftSet : TabRow
{
}
