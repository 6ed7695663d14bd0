/// <summary>A row of the StarCraftMap table.</summary>
public class Tab_StarCraftMap : TabRow
{
}
