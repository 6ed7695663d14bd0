/// <summary>A row of the HuanJingEquip table.</summary>
public class Tab_HuanJingEquip : TabRow
{
}
