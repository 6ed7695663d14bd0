// EFakeObjActivityAvatarType: enum, written from its uses in 71 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum EFakeObjActivityAvatarType
	{
		Type_MainPlayer = 0,
		Type_OtherPlayer = 1,
		Type_UIShow = 2,
	}
}
