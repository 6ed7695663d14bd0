// EDrawItemGameObject: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EDrawItemGameObject
	{
		ConfirmBtn = 0,
		FirstItemRoot = 1,
		FirstRoot = 2,
		FirstTabBtn = 3,
		ItemRoot = 4,
		SelectItemPref = 5,
		SpecialTabBtn = 6,
		ThirdBtn = 7,
	}
}
