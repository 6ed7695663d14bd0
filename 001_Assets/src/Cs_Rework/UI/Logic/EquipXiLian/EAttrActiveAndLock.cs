// EAttrActiveAndLock: enum, written from its uses in 1 file of the tree.
// END: the XiLian page's four attribute rows (m_attrs[0..3], AttrInfo/0..3).

namespace Shark
{
	public enum EAttrActiveAndLock
	{
		FIRST = 0,
		SECOND = 1,
		END = 4,
	}
}
