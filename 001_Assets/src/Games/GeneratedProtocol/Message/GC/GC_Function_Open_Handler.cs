/*
 * Processes the function-open sync. It stores FunctionOpenData, then looks up the FB_FunctionBase
 * row for each listed id. A row with DelayTime -1 is announced at once; any other row goes to
 * DelayPlay, which announces it after DelayTime seconds. Announcements open UI 328 or 182 and fire
 * their event from the open callback. A switch on the ID then fires per-function events, and the
 * guide manager is told of the ID. Menu list and red points refresh last, even for an empty list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class GC_SyncFunctionOpen_Handler
{
	/// <summary>
	/// Opens UI 182 and, once it is open, fires Event_OpenFuncInit for the row whose id is
	/// vDataObj's text. int.Parse throws on text that is not an integer, such as "12a".
	/// </summary>
	public void FunctionOpen(object vDataObj, int nSelectNum = 1)
	{
		int aiId = int.Parse(vDataObj.ToString());
		Shark.FB_FunctionBase vData = FB_FunctionBaseProvider.Instance.GetDataById(aiId);
		UIManager.ShowUI(182, delegate(bool bSync, object[] vParams)
		{
			CEventManager.Instance.FireEvent<Shark.FB_FunctionBase>(EEventType.Event_OpenFuncInit, vData, null);
		}, new object[0]);
	}

	public static void Execute(object msg)
	{
		Shark.GC_SyncFunctionOpen gC_SyncFunctionOpen = msg as Shark.GC_SyncFunctionOpen;
		if (gC_SyncFunctionOpen == null)
		{
			return;
		}
		// The stored data is replaced before any event fires, so anything reading
		// PlayerDataPool.FunctionOpen during the events below sees the new data.
		GameManager.gameManager.PlayerDataPool.FunctionOpen = gC_SyncFunctionOpen.FunctionOpenData;
		// IsCloseChangeJob counts only when specified; a true value refreshes the activity menu.
		if (gC_SyncFunctionOpen.IsCloseChangeJobSpecified && gC_SyncFunctionOpen.IsCloseChangeJob)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu, null);
		}
		if (gC_SyncFunctionOpen.FunctionIdList.Count > 0)
		{
			List<int> functionIdList = gC_SyncFunctionOpen.FunctionIdList;
			for (int i = 0; i < functionIdList.Count; i++)
			{
				// fB_FunctionBase is declared inside the loop, so every callback below captures
				// its own row rather than the last one.
				Shark.FB_FunctionBase fB_FunctionBase = FB_FunctionBaseProvider.Instance.GetDataById(functionIdList[i]);
				// Ids with no row are skipped entirely, including the switch and the guide
				// notification.
				if (fB_FunctionBase != null)
				{
					// DelayTime -1 means announce now; any other value goes to DelayPlay, which
					// waits that many seconds.
					if (fB_FunctionBase.DelayTime == -1)
					{
						if (gC_SyncFunctionOpen.SpecialFuncIdSpecified)
						{
							// Special id 1 matching this entry opens UI 328 with
							// Event_ShowFunctionInitStarSoul and IntParam. Other entries fall back
							// to IsShowUI, then IsShowTips.
							if (functionIdList[i] == gC_SyncFunctionOpen.SpecialFuncId && gC_SyncFunctionOpen.SpecialFuncId == 1)
							{
								UIManager.ShowUI(328, delegate(bool bSync, object[] vParams)
								{
									CEventManager.Instance.FireEvent<Shark.FB_FunctionBase, int>(EEventType.Event_ShowFunctionInitStarSoul, fB_FunctionBase, gC_SyncFunctionOpen.IntParam, null);
								}, new object[0]);
							}
							else if (fB_FunctionBase.IsShowUI)
							{
								UIManager.ShowUI(328, delegate(bool bSync, object[] vParams)
								{
									CEventManager.Instance.FireEvent<Shark.FB_FunctionBase>(EEventType.Event_ShowFunctionInit, fB_FunctionBase, null);
								}, new object[0]);
							}
							else if (fB_FunctionBase.IsShowTips)
							{
								UIManager.ShowUI(182, delegate(bool bSync, object[] vParams)
								{
									CEventManager.Instance.FireEvent<Shark.FB_FunctionBase>(EEventType.Event_OpenFuncInit, fB_FunctionBase, null);
								}, new object[0]);
							}
						}
						else if (fB_FunctionBase.IsShowUI)
						{
							// Without SpecialFuncId, IDs 17 and 10 open no UI 328 even with
							// IsShowUI set, though the switch still runs for them.
							if (fB_FunctionBase.ID != 17 && fB_FunctionBase.ID != 10)
							{
								UIManager.ShowUI(328, delegate(bool bSync, object[] vParams)
								{
									CEventManager.Instance.FireEvent<Shark.FB_FunctionBase>(EEventType.Event_ShowFunctionInit, fB_FunctionBase, null);
								}, new object[0]);
							}
						}
						else if (fB_FunctionBase.IsShowTips)
						{
							// For ID 507, tips show only if some FB_TimeLimitBag entry passes
							// LimitSpecialDiscount.CheckOpenState; other IDs in this branch always
							// show them.
							bool flag = true;
							if (fB_FunctionBase.ID == 507)
							{
								flag = false;
								List<Shark.FB_TimeLimitBag> listData = FB_TimeLimitBagProvider.Instance.ListData;
								for (int j = 0; j < listData.Count; j++)
								{
									if (LimitSpecialDiscount.CheckOpenState(listData[j]))
									{
										flag = true;
										break;
									}
								}
							}
							if (flag)
							{
								UIManager.ShowUI(182, delegate(bool bSync, object[] vParams)
								{
									CEventManager.Instance.FireEvent<Shark.FB_FunctionBase>(EEventType.Event_OpenFuncInit, fB_FunctionBase, null);
								}, new object[0]);
							}
						}
					}
					else
					{
						// The row, message and id are passed as arguments, so later loop
						// iterations do not change what the delayed announcement uses.
						StartCoroutineManager.inst.StartCoroutine(DelayPlay(fB_FunctionBase, gC_SyncFunctionOpen, functionIdList[i]));
					}
					// This switch runs for delayed and immediate rows alike; IDs not listed, and
					// 168, 177 and 178, do nothing.
					switch (fB_FunctionBase.ID)
					{
					case 39:
						CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainUIFlyBtnState, null);
						break;
					case 38:
						CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainUIRideBtnState, null);
						break;
					case 40:
						CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainUIFuTiBtnState, null);
						break;
					// IDs 140, 42, 43, 44, 64 and 60 all open UI 292 with Event_InitGetSkill,
					// passing 1, 2, 3, 5, 4 and 0 respectively.
					case 140:
						UIManager.ShowUI(292, delegate(bool bSync, object[] vParam)
						{
							CEventManager.Instance.FireEvent<Shark.FB_FunctionBase, int>(EEventType.Event_InitGetSkill, fB_FunctionBase, 1, null);
						}, new object[0]);
						break;
					case 42:
						UIManager.ShowUI(292, delegate(bool bSync, object[] vParam)
						{
							CEventManager.Instance.FireEvent<Shark.FB_FunctionBase, int>(EEventType.Event_InitGetSkill, fB_FunctionBase, 2, null);
						}, new object[0]);
						break;
					case 43:
						UIManager.ShowUI(292, delegate(bool bSync, object[] vParam)
						{
							CEventManager.Instance.FireEvent<Shark.FB_FunctionBase, int>(EEventType.Event_InitGetSkill, fB_FunctionBase, 3, null);
						}, new object[0]);
						break;
					case 44:
						UIManager.ShowUI(292, delegate(bool bSync, object[] vParam)
						{
							CEventManager.Instance.FireEvent<Shark.FB_FunctionBase, int>(EEventType.Event_InitGetSkill, fB_FunctionBase, 5, null);
						}, new object[0]);
						break;
					case 64:
						UIManager.ShowUI(292, delegate(bool bSync, object[] vParam)
						{
							CEventManager.Instance.FireEvent<Shark.FB_FunctionBase, int>(EEventType.Event_InitGetSkill, fB_FunctionBase, 4, null);
						}, new object[0]);
						break;
					case 51:
						CEventManager.Instance.FireEvent(EEventType.Event_ShowAutoCombatBtn, null);
						Singleton<ObjManager>.Instance.MainPlayer.LeaveAutoCombat();
						break;
					case 36:
					case 53:
					case 54:
					case 55:
					case 84:
					case 85:
					case 141:
					case 155:
					case 162:
					case 511:
						// These IDs add a top-right first-open entry only when IsShowTips is
						// false; for example, ID 36 with IsShowTips true adds nothing here.
						if (!fB_FunctionBase.IsShowTips)
						{
							CEventManager.Instance.FireEvent<int>(EEventType.Event_AddTopRightFirstOpenDataId, fB_FunctionBase.ID, null);
						}
						break;
					case 57:
						CEventManager.Instance.FireEvent(EEventType.Event_GreenHandDone, null);
						CEventManager.Instance.FireEvent(EEventType.Event_ShowHpAndSelectTargetBtn, null);
						CEventManager.Instance.FireEvent(EEventType.Event_ShowAttackBtn, null);
						CEventManager.Instance.FireEvent(EEventType.Event_ShowSkillBtn, null);
						CEventManager.Instance.FireEvent(EEventType.Event_UpdateSkillInfo, false, null);
						break;
					case 58:
						CEventManager.Instance.FireEvent(EEventType.Event_ShowAttackBtn, null);
						break;
					case 59:
						CEventManager.Instance.FireEvent(EEventType.Event_ShowSkillBtn, null);
						break;
					case 60:
						UIManager.ShowUI(292, delegate(bool bSync, object[] vParam)
						{
							CEventManager.Instance.FireEvent<Shark.FB_FunctionBase, int>(EEventType.Event_InitGetSkill, fB_FunctionBase, 0, null);
						}, new object[0]);
						break;
					case 66:
						CEventManager.Instance.FireEvent(EEventType.Event_ShowHpUsed, null);
						break;
					case 538:
					case 45:
					case 159:
					case 160:
						CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu, null);
						break;
					case 169:
						CEventManager.Instance.FireEvent<int>(EEventType.Event_ActivityTip, 1, null);
						break;
					case 170:
						CEventManager.Instance.FireEvent<int>(EEventType.Event_ActivityTip, 2, null);
						break;
					case 83:
					case 503:
						CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu, null);
						break;
					case 193:
						// The static flag is set before the events, so their listeners can read it
						// as true.
						GameManager.PeiShiOpRedPoint = true;
						CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint, null);
						CEventManager.Instance.FireEvent(EEventType.Event_AttrTabShowRedPoint, true, null);
						break;
					case 197:
						CEventManager.Instance.FireEvent(EEventType.Event_OnOpenStarSoulSkill, null);
						break;
					case 505:
						GameManager.gameManager.PlayerDataPool.IsEquipTreasurePoint = true;
						break;
					case 540:
						CEventManager.Instance.FireEvent(EEventType.Event_SetFindExpBallActive, null);
						break;
					case 168:
					case 177:
					case 178:
						break;
					}
					// Every ID with a row, delayed or not, reaches the guide manager right away,
					// before any delayed popup.
					GameManager.gameManager.GuideManager.OnGuideLimitChange(Games.GlobeDefine.GameDefine_Globe.EGuideActiveType.GuideActive_Fuction, fB_FunctionBase.ID);
				}
			}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_CommonUpdateMenuList, null);
		GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
	}

	/// <summary>
	/// Waits DelayTime seconds, then chooses the announcement like the immediate path, except for
	/// special id 1.
	/// </summary>
	private static IEnumerator DelayPlay(Shark.FB_FunctionBase vData, Shark.GC_SyncFunctionOpen vMsg, int nSpecialFuncId)
	{
		// WaitForSeconds uses scaled time, so a reduced time scale stretches the wait.
		yield return new WaitForSeconds(vData.DelayTime);
		if (vMsg.SpecialFuncIdSpecified)
		{
			// Here special id 1 needs IsShowUI and fires Event_ShowFunctionInit without IntParam;
			// with IsShowUI false nothing shows, not even tips.
			if (nSpecialFuncId == vMsg.SpecialFuncId && vMsg.SpecialFuncId == 1)
			{
				if (vData.IsShowUI)
				{
					UIManager.ShowUI(328, delegate(bool bSync, object[] vParams)
					{
						CEventManager.Instance.FireEvent<Shark.FB_FunctionBase>(EEventType.Event_ShowFunctionInit, vData, null);
					}, new object[0]);
				}
			}
			else if (vData.IsShowUI)
			{
				UIManager.ShowUI(328, delegate(bool bSync, object[] vParams)
				{
					CEventManager.Instance.FireEvent<Shark.FB_FunctionBase>(EEventType.Event_ShowFunctionInit, vData, null);
				}, new object[0]);
			}
			else if (vData.IsShowTips)
			{
				UIManager.ShowUI(182, delegate(bool bSync, object[] vParams)
				{
					CEventManager.Instance.FireEvent<Shark.FB_FunctionBase>(EEventType.Event_OpenFuncInit, vData, null);
				}, new object[0]);
			}
		}
		else if (vData.IsShowUI)
		{
			UIManager.ShowUI(328, delegate(bool bSync, object[] vParams)
			{
				CEventManager.Instance.FireEvent<Shark.FB_FunctionBase>(EEventType.Event_ShowFunctionInit, vData, null);
			}, new object[0]);
		}
		else if (vData.IsShowTips)
		{
			UIManager.ShowUI(182, delegate(bool bSync, object[] vParams)
			{
				CEventManager.Instance.FireEvent<Shark.FB_FunctionBase>(EEventType.Event_OpenFuncInit, vData, null);
			}, new object[0]);
		}
	}
}
