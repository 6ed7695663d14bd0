// MailAddrType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum MailAddrType
	{
		Bindmoney = 0,
		CommonItem = 1,
		Equip = 2,
		Exp = 3,
		GuildMoney = 4,
		Money = 5,
		YuanBao = 6,
	}
}
