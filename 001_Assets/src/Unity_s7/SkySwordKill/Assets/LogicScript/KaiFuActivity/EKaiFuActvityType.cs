// EKaiFuActvityType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EKaiFuActvityType
	{
		EType_DaBiaoPaiHang = 0,
		EType_Daily = 1,
		EType_DuanWu_DengJifenduihuan = 2,
		EType_DuanWu_DengMi = 3,
		EType_DuanWu_YunLingDuiJue = 4,
		EType_DuanWu_zhuanzhu = 5,
		EType_Flash_sale = 6,
		EType_LinkGame = 7,
		EType_QingShengQiFu = 8,
		EType_QiRiLiLian = 9,
		EType_ZhongXiaDuoBao = 10,
		EType_ZhongXiaXingJie = 11,
	}
}
