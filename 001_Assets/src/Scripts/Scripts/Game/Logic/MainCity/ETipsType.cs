// ETipsType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ETipsType
	{
		GUILD_FAILED_IN_ATTACKED_UNABLE_ASK_HELP_TIP = 0,
		SYSTEM_TIPS = 1,
		ZHUQUE_TIPS = 2,
	}
}
