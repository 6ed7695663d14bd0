/// <summary>A row of the StarCraftFight table.</summary>
public class Tab_StarCraftFight : TabRow
{
}
