/// <summary>A row of the QuickChangeEquip table.</summary>
public class Tab_QuickChangeEquip : TabRow
{
}
