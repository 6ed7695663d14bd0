// EPeiShiType: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EPeiShiType
	{
		Chat = 0,
		ePeiShiType_Chat = 1,
		ePeiShiType_Head = 2,
		Head = 3,
		QiPao = 4,
		TouXiangKuang = 5,
	}
}
