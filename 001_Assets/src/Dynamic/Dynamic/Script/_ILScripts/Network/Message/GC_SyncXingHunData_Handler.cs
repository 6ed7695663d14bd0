/*
 * Rebuilds XingHunData from a full sync: level, experience, unit list and selected Id are copied
 * into a new SMDXingHunData and filled in, then ZhuanJing and TeZhi data are filled and the star
 * soul panel is refreshed.
 */
using Games.GlobeDefine;
using Shark;

public class GC_SyncXingHunData_Handler
{
	public static void Execute(object msg)
	{
		GC_SyncXingHunData vMsg = msg as GC_SyncXingHunData;
		if (vMsg == null)
		{
			return;
		}
		// the star souls, their specialities and traits, as on entering the world
		XingHunData vXingHunData = GameManager.gameManager.PlayerDataPool.XingHunData;
		SMDXingHunData vData = new SMDXingHunData();
		vData.Level = vMsg.XingHunLvl;
		vData.Exp = vMsg.XingHunExp;
		vData.XingHunUnitList.AddRange(vMsg.XingHunUnitList);
		vData.SelectId = vMsg.XingHunSelectId;
		vXingHunData.FillXingHunData(vData);
		vXingHunData.FillZhuanJingData(vMsg.ZhuanJingList, vMsg.ZhuanJingPoint);
		vXingHunData.FillTeZhiData(vMsg.TeZhiBagList, vMsg.TeZhiEquipList, vMsg.StrengthenData, vMsg.TeZhiPoint);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdataStarSoulPanel);
	}
}
