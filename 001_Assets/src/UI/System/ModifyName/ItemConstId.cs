// ItemConstId: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the rename card's id is the rename card's row of FB_CommonItem (its tip's button logic 1109).

namespace Shark
{
	public static class ItemConstId
	{
		public const int ITEM_CHANGE_NAME_ID = 101000010;
	}
}
