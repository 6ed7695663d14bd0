// EFBClientIdEnum: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: FB_ClientConfig ids clear of the others (8005-8007, beside the server-open event's 8002).

namespace Shark
{
	public enum EFBClientIdEnum
	{
		E_FBCLIENTCONFIGID_BOSS_FIRST_KILL_EVENT_BEGIN_TIME = 8005,
		E_FBCLIENTCONFIGID_BOSS_FIRST_KILL_EVENT_CLOSE_TIME = 8006,
		E_FBCLIENTCONFIGID_BOSS_FIRST_KILL_EVENT_END_TIME = 8007,
	}
}
