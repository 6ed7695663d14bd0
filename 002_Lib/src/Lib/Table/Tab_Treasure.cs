/// <summary>A row of the Treasure table.</summary>
public class Tab_Treasure : TabRow
{
}
