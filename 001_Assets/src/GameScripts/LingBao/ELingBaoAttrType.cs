// ELingBaoAttrType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ELingBaoAttrType
	{
		FengLing = 0,
		Orange = 1,
		Other = 2,
		Purple = 3,
		Red = 4,
	}
}
