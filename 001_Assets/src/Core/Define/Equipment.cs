/// <summary>
/// 装备的部位定义。E_WSEquipmentPos 是战甲（WS）的部位：画（huah）到坐骑（Horse）之间的部位按赛季显示。
/// 代码里没有定值，按名字的先后给号。
/// </summary>
public class Equipment
{
	public enum E_WSEquipmentPos
	{
		E_WS_Equipment_huah = 0,
		E_WS_Equipment_Horse = 1,
	}
}
