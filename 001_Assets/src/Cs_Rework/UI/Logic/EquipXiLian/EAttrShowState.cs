// EAttrShowState: enum, written from its uses in 1 file of the tree.
// An attribute value of EquipXiLianAttrAndValue: CantShow -1 (a row not yet opened: XiLianEquipTag counts the rows != -1),
// LockShow 0 (opened, nothing washed yet); any other value is value * 100000 + attribute * 10 + quality.

namespace Shark
{
	public enum EAttrShowState
	{
		CantShow = -1,
		LockShow = 0,
	}
}
