// FuncEventType: enum, written from its uses in 4 files of the tree (FuncEventManager.FuncEventType hands EnterWuYanJue on as an int).
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum FuncEventType
	{
		Event_ActivityBegin = 0,
		Event_ActivityFind = 1,
		Event_BuyMedicine = 2,
		Event_Dead = 3,
		Event_Guaji = 4,
		Event_GuildWanYanDaTi = 5,
		Event_Mail = 6,
		Event_Pk = 7,
		Event_Renew_Unlimited = 8,
		Event_Tunshi = 9,
		Event_VipEventExpires = 10,
		FT_JoystickMove = 11,
		EnterWuYanJue = 12,
	}
}
