// EUnlockType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum EUnlockType
	{
		Unlock_Default = 0,
		Unlock_Default_DaoJu = 1,
	}
}
