// ENUM_EVENT_ITEM_TYPE: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ENUM_EVENT_ITEM_TYPE
	{
		ENUM_EVENT_ITEM_TYPE_NONE = 0,
		ENUM_EVENT_ITEM_TYPE_DIALOG = 1,
		ENUM_EVENT_ITEM_TYPE_SCRIPT = 2,
	}
}
