// ESpecialMessageTipType: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum ESpecialMessageTipType
	{
		Type_Invalid = 0,
		Type_LockNPC = 1,
		Type_LockPart = 2,
		Type_Mission = 3,
	}
}
