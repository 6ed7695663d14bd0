/// <summary>A row of the StrengthenNeedEquipOrExp table.</summary>
public class Tab_StrengthenNeedEquipOrExp : TabRow
{
}
