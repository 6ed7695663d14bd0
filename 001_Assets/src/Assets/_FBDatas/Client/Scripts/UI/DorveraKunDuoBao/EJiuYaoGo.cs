// EJiuYaoGo: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EJiuYaoGo
	{
		UIWin_JiuYaoBuFen = 0,
		UIWin_JiuYaoFanLi = 1,
		UIWin_JiuYaoFuBenChuanQi = 2,
		UIWin_JiuYaoWuPinJiShiChange = 3,
		UIWin_JiuYaoYueKa = 4,
	}
}
