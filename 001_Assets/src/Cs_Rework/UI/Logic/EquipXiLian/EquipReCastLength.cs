// EquipReCastLength: enum, written from its uses in 1 file of the tree.
// END: the parts a XiLian attribute row holds (EquipXiLianAttrAndValue is part + row * END; XiLianEquipTag steps by 11).

namespace Shark
{
	public enum EquipReCastLength
	{
		END = 11,
	}
}
