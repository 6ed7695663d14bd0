// EFBClientIdEnum: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFBClientIdEnum
	{
		E_FBCLIENTCONFIGID_BOSS_FIRST_KILL_EVENT_BEGIN_TIME = 0,
		E_FBCLIENTCONFIGID_BOSS_FIRST_KILL_EVENT_CLOSE_TIME = 1,
		E_FBCLIENTCONFIGID_BOSS_FIRST_KILL_EVENT_END_TIME = 2,
	}
}
