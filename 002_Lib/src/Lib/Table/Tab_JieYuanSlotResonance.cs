/// <summary>A row of the JieYuanSlotResonance table.</summary>
public class Tab_JieYuanSlotResonance : TabRow
{
}
