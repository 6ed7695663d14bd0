// EOpenFunctionType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EOpenFunctionType
	{
		BaiGeXuanYang = 0,
		BloodEssence = 1,
		EquipFusion = 2,
		LingKaXiTong = 3,
		ShenFuXiangDorvera = 4,
		ShenTong = 5,
		ShenWen = 6,
		ShouMiJiZi = 7,
		SuiCong = 8,
		Wing = 9,
		XingHun = 10,
		ZhuangBeiQiangHua = 11,
	}
}
