// EPackWindowClass: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

public enum EPackWindowClass
{
	Collect = 0,
	Talisman = 1,
}
