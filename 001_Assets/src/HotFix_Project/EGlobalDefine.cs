// EGlobalDefine: enum, written from its uses in 1 file of the tree.
// FB_ClientConfig rows: the towers' last floors, as the copy scenes' stage and end panels read them (2400 attack, 2401 defence).

namespace Shark
{
	public enum EGlobalDefine
	{
		JUHUN_TOWER = 2400,
		JUZUI_TOWER = 2401,
	}
}
