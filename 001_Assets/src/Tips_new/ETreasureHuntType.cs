// ETreasureHuntType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

public enum ETreasureHuntType
{
	ChangeSchool = 0,
	Equipment = 1,
	Honor = 2,
	Rune = 3,
	SacredPrint = 4,
	Talisman = 5,
	Transfiguration = 6,
}
