// EInspector_ToplifeMenuUI: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EInspector_ToplifeMenuUI
	{
		DropBgSprite = 0,
		DropGrid = 1,
		DropListRoot = 2,
		DropPanel = 3,
		ItemRoot = 4,
		MenuRoot = 5,
	}
}
