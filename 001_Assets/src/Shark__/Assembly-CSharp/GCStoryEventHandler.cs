/*
 * Applies a story event in which each Specified field triggers its own step, so one message can
 * run several of them: a client story dialogue in UI 83, an effect placed at a ground position, an
 * NPC animation, an NPC PaoPao, and a story animation. The dialogue and the story animation each
 * report their end through the private callbacks, which send CG_StoryEventEnd carrying
 * ClientStoryId or StoryAnimationId respectively.
 */
using System;
using System.Collections.Generic;
using Games.LogicObj;
using UnityEngine;

public class GCStoryEventHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_StoryEvent gcInfo = msg as Shark.GC_StoryEvent;
		if (gcInfo.ClientStoryIdSpecified)
		{
			// If UI 83 is already open it is closed first, then shown again with the story id as
			// its parameter, which OnLoadDialogueUI reads back as param[0].
			if (UIManager.GetUIByUIInfo(83))
			{
				UIManager.CloseUI(83, false, false, null, new object[0]);
			}
			UIManager.ShowUI(83, new UILoadTask.OnOpenUIDelegate(GCStoryEventHandler.OnLoadDialogueUI), new object[]
			{
				gcInfo.ClientStoryId
			});
		}
		if (gcInfo.EffectIdSpecified)
		{
			// Y starts at 0 and the point is then replaced by the scene's GetTerrainPosition
			// result. The final point is also passed as the callback parameter, and
			// OnLoadSceneEffect unboxes it to place the loaded effect.
			Vector3 vector = new Vector3(gcInfo.EffectPosX, 0f, gcInfo.EffectPosZ);
			vector = Games.Scene.ActiveScene.GetTerrainPosition(vector);
			Singleton<ObjManager>.Instance.MainPlayer.PlayEffect(gcInfo.EffectId, new EffectLoadTask.PlayEffectDelegate(GCStoryEventHandler.OnLoadSceneEffect), vector, null);
		}
		if (gcInfo.NpcAnimationIdSpecified)
		{
			// ObjId takes precedence. The role base id is used only when no ObjId was sent, and
			// then every matching NPC in the scene plays the animation.
			if (gcInfo.ObjIdSpecified)
			{
				Obj_NPC obj_NPC = Singleton<ObjManager>.Instance.FindObjCharacterInScene(gcInfo.ObjId) as Obj_NPC;
				if (obj_NPC != null)
				{
					obj_NPC.AnimLogic.Play(gcInfo.NpcAnimationId);
				}
			}
			else if (gcInfo.ObjRoleBaseIdSpecified)
			{
				List<Obj_NPC> list = Singleton<ObjManager>.Instance.FindNpcLstInSceneByRoleBaseId(gcInfo.ObjRoleBaseId);
				for (int i = 0; i < list.Count; i++)
				{
					list[i].AnimLogic.Play(gcInfo.NpcAnimationId);
				}
				// The list comes from a pool and is returned once the loop is done, so it must not
				// be used after Recycle.
				MyListPool<Obj_NPC>.Recycle(list);
			}
		}
		if (gcInfo.NpcPaoPaoIdSpecified)
		{
			if (gcInfo.ObjIdSpecified)
			{
				// Unlike the animation branch, this lookup uses FindObjInScene, and objects that
				// are not Obj_NPC are skipped.
				Obj_NPC obj_NPC2 = Singleton<ObjManager>.Instance.FindObjInScene(gcInfo.ObjId) as Obj_NPC;
				if (obj_NPC2 != null)
				{
					obj_NPC2.ShowPaoPao(gcInfo.NpcPaoPaoId, 1.5f, true);
				}
			}
			else if (gcInfo.ObjRoleBaseIdSpecified)
			{
				List<Obj_NPC> list2 = Singleton<ObjManager>.Instance.FindNpcLstInSceneByRoleBaseId(gcInfo.ObjRoleBaseId);
				for (int j = 0; j < list2.Count; j++)
				{
					list2[j].ShowPaoPao(gcInfo.NpcPaoPaoId, 1.5f, true);
				}
				MyListPool<Obj_NPC>.Recycle(list2);
			}
		}
		if (gcInfo.StoryAnimationIdSpecified)
		{
			// Animation 1003 sets a fixed camera angle and distance before it plays.
			if (gcInfo.StoryAnimationId == 1003)
			{
				global::CameraLogic.Instance.SetImmediateAngle(8.62f, 1.15f);
				global::CameraLogic.Instance.SetCameraDistance(14f);
			}
			// The id is passed as the callback parameter, so OnStoryAnimationFinish receives it
			// boxed and casts it back to int.
			Singleton<StoryManager>.Instance.Play(gcInfo.StoryAnimationId, new StoryManager.StoryStopDelegate(GCStoryEventHandler.OnStoryAnimationFinish), gcInfo.StoryAnimationId, 1);
		}
	}

	private static void OnStoryAnimationFinish(object nId, int nParam = 1)
	{
		Shark.CG_StoryEventEnd cg_StoryEventEnd = new Shark.CG_StoryEventEnd();
		cg_StoryEventEnd.StoryAnimationId = (int)nId;
		Shark.NetworkSystem.Instance.SendMessage(cg_StoryEventEnd);
	}

	private static void OnLoadSceneEffect(GameObject effectObject, object param)
	{
		if (effectObject != null)
		{
			Vector3 position = (Vector3)param;
			effectObject.transform.position = position;
		}
	}

	/// <summary>
	/// Runs when UI 83 has loaded. On success, the dialogue event gets OnClientStoryEnd as its
	/// completion callback. On failure, the end is reported at once so CG_StoryEventEnd is still
	/// sent.
	/// </summary>
	private static void OnLoadDialogueUI(bool bSucc, object[] param)
	{
		if (bSucc)
		{
			CEventManager.Instance.FireEvent<int, Action<object>>(EEventType.Event_ShowFubenStory, Convert.ToInt32(param[0]), new Action<object>(GCStoryEventHandler.OnClientStoryEnd), null);
			return;
		}
		GCStoryEventHandler.OnClientStoryEnd(param[0]);
	}

	private static void OnClientStoryEnd(object param)
	{
		Shark.CG_StoryEventEnd cg_StoryEventEnd = new Shark.CG_StoryEventEnd();
		cg_StoryEventEnd.ClientStoryId = (int)param;
		Shark.NetworkSystem.Instance.SendMessage(cg_StoryEventEnd);
	}
}
