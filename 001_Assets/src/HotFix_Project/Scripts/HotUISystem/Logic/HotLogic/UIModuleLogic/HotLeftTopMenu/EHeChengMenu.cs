// EHeChengMenu: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EHeChengMenu
	{
		eChengMenu_BaiWanHaoLi = 0,
		eChengMenu_ChongZhi = 1,
		eChengMenu_Invoably = 2,
		eChengMenu_Libao = 3,
		eChengMenu_MoYu = 4,
		eChengMenu_Rank = 5,
		eChengMenu_ShenWangZhanLing = 6,
		eChengMenu_ShenYu = 7,
		eChengMenu_TianJiBaoGe = 8,
		eChengMenu_VipHaoli = 9,
		eChengMenu_WorldBoss = 10,
		eChengMenu_XyshenDian = 11,
		eChengMenu_ZhanJiaYinQiong = 12,
		eHeChengMenu_7Ri = 13,
		eHeChengMenu_9RiLiBao = 14,
		eHeChengMenu_DorveraCengTa = 15,
		eHeChengMenu_LiXianJiangLi = 16,
		eHeChengMenu_ShangCheng = 17,
		eHeChengMenu_ShouChong = 18,
		eHeChengMenu_StarSoul = 19,
		eHeChengMenu_XvYuanChi = 20,
	}
}
