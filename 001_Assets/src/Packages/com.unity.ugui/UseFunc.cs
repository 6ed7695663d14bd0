// UseFunc: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum UseFunc
	{
		ITEM_USE_FUNC_ADD_AVATAR = 0,
		ITEM_USE_FUNC_ADD_AVATAR_COLLECTION = 1,
		ITEM_USE_FUNC_ADD_AVATAR_COLLECTION2 = 2,
		ITEM_USE_FUNC_ADD_EXPRESSION = 3,
		ITEM_USE_FUNC_ADD_PET_MOUNT = 4,
		ITEM_USE_FUNC_ADD_WING = 5,
	}
}
