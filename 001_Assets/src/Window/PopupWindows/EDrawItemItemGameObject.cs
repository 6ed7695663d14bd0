// EDrawItemItemGameObject: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EDrawItemItemGameObject
	{
		CheckBox = 0,
		CheckBoxSprite = 1,
		Item = 2,
		LimitFlag = 3,
		NewIcon = 4,
	}
}
