// ECopySceneEnterType: enum, written from its uses in 11 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum ECopySceneEnterType
	{
		Type_Exp = 0,
		Type_GuDiMiJing = 1,
		Type_HuanTianShenDian = 2,
		Type_JuHun = 3,
		Type_KingMoBai = 4,
		Type_LiTianHuanJing = 5,
		Type_MoDuo = 6,
		Type_MoneyCopyScene = 7,
		Type_ShenWangYouLeChang = 8,
		Type_TaiGuJiTanXu = 9,
		Type_TongTianMiShi = 10,
		Type_XueShiBaoKu = 11,
		Type_XuLingXianZhen = 12,
	}
}
