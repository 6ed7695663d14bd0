/*
 * Dispatches GC_LadderMatch_Ret replies by OptType to the steps of a ladder match. These cover
 * confirming a match back to the server, round effects, the opponent's HP and LingGang,
 * round-start countdowns, the end screen and a delayed data refresh. Two coroutines run on
 * StartCoroutineManager for the delayed steps. OptType 2 and unknown values do nothing.
 */
using System;
using System.Collections;
using Games.LogicObj;
using UnityEngine;

namespace Shark
{
	public class GC_LadderMatch_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_LadderMatch_Ret gc_LadderMatch_Ret = msg as GC_LadderMatch_Ret;
			if (gc_LadderMatch_Ret == null)
			{
				return;
			}
			int optType = gc_LadderMatch_Ret.OptType;
			switch (optType)
			{
			case 1:
			{
				// In scene 55 the main player is dismounted first. If there is no main player, the
				// reply is not sent at all.
				if (GameManager.gameManager.RunningScene == 55)
				{
					Obj_OtherPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
					if (mainPlayer == null)
					{
						return;
					}
					mainPlayer.RideOrUnMount(-1);
				}
				// Answers with OptType 1 and echoes the GuestSession back to the server.
				CG_LadderMatch_Ask cg_LadderMatch_Ask = new CG_LadderMatch_Ask();
				cg_LadderMatch_Ask.OptType = 1;
				cg_LadderMatch_Ask.GuestSession = gc_LadderMatch_Ret.GuestSession;
				NetworkSystem.Instance.SendMessage(cg_LadderMatch_Ask);
				return;
			}
			case 2:
				break;
			case 3:
				CEventManager.Instance.FireEvent<int, long>(EEventType.Event_ShowLadderRoundEffect, gc_LadderMatch_Ret.Round, gc_LadderMatch_Ret.RoundEndTime, null);
				return;
			case 4:
				CEventManager.Instance.FireEvent<int, long, long>(EEventType.Event_UpdateTargetHp_Other, -1, gc_LadderMatch_Ret.CurHp, gc_LadderMatch_Ret.HpMax, null);
				// Optional fields that are not specified fall back to 0 for both LingGang values
				// and to false for the CD flag.
				CEventManager.Instance.FireEvent<long, long, bool>(EEventType.Event_UpdateTargetLingGang, gc_LadderMatch_Ret.CurLingGangSpecified ? gc_LadderMatch_Ret.CurLingGang : 0L, gc_LadderMatch_Ret.MaxLingGangSpecified ? gc_LadderMatch_Ret.MaxLingGang : 0L, gc_LadderMatch_Ret.IsLingGangCDSpecified && gc_LadderMatch_Ret.IsLingGangCD, null);
				return;
			case 5:
			{
				CEventManager.Instance.FireEvent(EEventType.Event_RestLadderCountTime, null);
				// Divides the gap between StartTime and the current server time by 1000,
				// truncating toward zero. For example, a gap of 5500 gives 5, and a gap of -1500
				// gives -1.
				int nTime = (int)(gc_LadderMatch_Ret.StartTime - ServerTimeHelper.CurServerTime) / 1000;
				if (gc_LadderMatch_Ret.Round == 1)
				{
					// Only round 1 schedules the delayed round effect, to fire nTime seconds from
					// now.
					StartCoroutineManager.inst.StartCoroutine(GC_LadderMatch_Ret_Handler.StartUpdateBottomRightBtn(1, gc_LadderMatch_Ret.RoundEndTime, (float)nTime));
				}
				// The callback captures nTime and fires the tower countdown event once UI 129 has
				// been shown.
				UIManager.ShowUI(129, delegate(bool bSync, object[] vParam)
				{
					CEventManager.Instance.FireEvent<int, string>(EEventType.Event_UpdateTowerCountDownEnterPanel, nTime, "", null);
				}, Array.Empty<object>());
				CEventManager.Instance.FireEvent(EEventType.Event_LadderResetTargetHp, null);
				return;
			}
			case 6:
				CEventManager.Instance.FireEvent<long>(EEventType.Event_Start30CountTime, gc_LadderMatch_Ret.StartTime, null);
				return;
			case 7:
				CEventManager.Instance.FireEvent(EEventType.Event_RestLadderCountTime, null);
				return;
			case 8:
				UIManager.ShowUI(179, delegate(bool bSync, object[] vParam)
				{
					// Builds a local GC_CopySceneEnd with IsSuccess set to true and CopySceneParam
					// set to 1, and passes it to the ladder end UI event.
					GC_CopySceneEnd gc_CopySceneEnd = new GC_CopySceneEnd();
					gc_CopySceneEnd.IsSuccess = true;
					gc_CopySceneEnd.CopySceneParam = 1;
					CEventManager.Instance.FireEvent<GC_CopySceneEnd>(EEventType.Event_ShowLadderEndUI, gc_CopySceneEnd, null);
				}, Array.Empty<object>());
				return;
			case 9:
				// Waits two seconds, then requests ladder data of type 1.
				StartCoroutineManager.inst.StartCoroutine(GC_LadderMatch_Ret_Handler.AfterLadderEnd());
				return;
			case 10:
				// IsLadderMatch is cleared before listeners react to the timeout, the same as in
				// LGC_LadderMatchTimeOut_Handler.
				GameManager.gameManager.IsLadderMatch = false;
				CEventManager.Instance.FireEvent(EEventType.Event_LadderMatchTimeOut, null);
				break;
			default:
				return;
			}
		}

		/// <summary>
		/// Waits fTime seconds of Unity's scaled time, then fires Event_ShowLadderRoundEffect with
		/// nIndex and lEndTime.
		/// </summary>
		private static IEnumerator StartUpdateBottomRightBtn(int nIndex, long lEndTime, float fTime)
		{
			yield return new WaitForSeconds(fTime);
			CEventManager.Instance.FireEvent<int, long>(EEventType.Event_ShowLadderRoundEffect, nIndex, lEndTime, null);
			yield break;
		}

		/// <summary>
		/// The request uses LadderType 1. GC_LadderData_Handler answers a reply of that type by
		/// showing UI 347.
		/// </summary>
		private static IEnumerator AfterLadderEnd()
		{
			yield return new WaitForSeconds(2f);
			CG_LadderData cg_LadderData = new CG_LadderData();
			cg_LadderData.LadderType = 1;
			NetworkSystem.Instance.SendMessage(cg_LadderData);
			yield break;
		}
	}
}
