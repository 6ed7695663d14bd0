// EAvatarType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EAvatarType
	{
		AvatarType_Clothes = 0,
		AvatarType_Hair = 1,
		AvatarType_Weapon = 2,
	}
}
