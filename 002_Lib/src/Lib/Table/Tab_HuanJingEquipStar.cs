/// <summary>A row of the HuanJingEquipStar table.</summary>
public class Tab_HuanJingEquipStar : TabRow
{
}
