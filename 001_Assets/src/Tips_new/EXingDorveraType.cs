// EXingDorveraType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

public enum EXingDorveraType
{
	DrawAvatarFrameCase = 0,
	Equip = 1,
	Honor = 2,
	Jade = 3,
	Suit = 4,
	UpdateItem = 5,
}
