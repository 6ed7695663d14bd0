// EShouHuRenewTag: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EShouHuRenewTag
	{
		EShouHuRenewTag_BtnBindMoney = 0,
		EShouHuRenewTag_BtnMoney = 1,
		EShouHuRenewTag_LabBtnBindMoney = 2,
		EShouHuRenewTag_LabBtnMoney = 3,
		EShouHuRenewTag_LabTipsDialog = 4,
		EShouHuRenewTag_SprAttrBg = 5,
		EShouHuRenewTag_SprName = 6,
		EShouHuRenewTag_Table = 7,
	}
}
