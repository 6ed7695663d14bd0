// EPrivilegeTagType: enum, written from its uses in 8 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum EPrivilegeTagType
	{
		Invalid = 0,
		BaoShi = 1,
		LingBao = 2,
		QiangHua = 3,
		ShenBing = 4,
		ShenPu = 5,
		XiLian = 6,
	}
}
