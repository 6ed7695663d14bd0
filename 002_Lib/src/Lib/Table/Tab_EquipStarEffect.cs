/// <summary>A row of the EquipStarEffect table.</summary>
public class Tab_EquipStarEffect : TabRow
{
}
