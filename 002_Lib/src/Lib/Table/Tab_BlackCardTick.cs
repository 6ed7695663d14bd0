/// <summary>A row of the BlackCardTick table.</summary>
public class Tab_BlackCardTick : TabRow
{
}
