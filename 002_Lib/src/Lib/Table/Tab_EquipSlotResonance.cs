/// <summary>A row of the EquipSlotResonance table.</summary>
public class Tab_EquipSlotResonance : TabRow
{
}
