/*
 * Fills XingHunData from the level-up sync, fires four refresh events, forwards IsLevelUp when it
 * is set, and shows the new-model UI for a newly unlocked unit.
 */
using Games.GlobeDefine;
using Shark;

public class GC_SyncXingHunLevelUpDataHandler
{
	public static void Execute(object msg)
	{
		GC_SyncXingHunLevelUpData vMsg = msg as GC_SyncXingHunLevelUpData;
		if (vMsg == null)
		{
			return;
		}

		GameManager.gameManager.PlayerDataPool.XingHunData.FillXingHunData(vMsg.vData);
		CEventManager.Instance.FireEvent(EEventType.Event_CheckPeiYangRedPoint);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdataStarSoulPanel);
		CEventManager.Instance.FireEvent(EEventType.Event_CheckHuanHuaRedPoint);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulRedPoint);

		if (vMsg.IsLevelUpSpecified)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdataStarSoulLevelUp, vMsg.IsLevelUp);
		}

		// The popup runs only if UnLockId is set and names a row in the XingHunUnitBase table; its
		// event fires from the UI callback with an empty delegate.
		if(vMsg.UnLockIdSpecified && FB_XingHunUnitBaseProvider.Instance.GetDataById(vMsg.UnLockId) != null)
        {
			UIManager.ShowUI(335, (success, param) =>
			{
				CEventManager.Instance.FireEvent<int, GetNewModelType, GetNewModelUILogic.VoidDel>(EEventType.Event_ShowGetNewModelUI, vMsg.UnLockId, GetNewModelType.NewModel_StarSoul, () => { });
			});
        }
	}
}
