/// <summary>A row of the EquipExchange table.</summary>
public class Tab_EquipExchange : TabRow
{
}
