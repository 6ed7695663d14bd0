// EFunEventType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFunEventType
	{
		Activity = 0,
		Arena = 1,
		BackHouseTunShi = 2,
		Findbaobei = 3,
		GroupInvite = 4,
		GuaJi = 5,
		Guard = 6,
		GuildInvite = 7,
		PVP = 8,
		Shouwei = 9,
		VipExpires = 10,
	}
}
