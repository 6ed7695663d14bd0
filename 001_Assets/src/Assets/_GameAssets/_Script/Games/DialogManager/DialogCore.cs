using System;
using Games.LogicObj;
using Shark;

/// <summary>
/// NPC 对话的入口（Singleton&lt;DialogCore&gt;）：ShowNpcDialog 打开 NPC 对话界面（NpcDialogUI），界面打开后把 NPC 交给它
/// （有 CurMissionUnit 时直接进这个任务的对话页，用过即清）；SetStoryDialog 播任务前后的剧情对话（MissionDialogue 界面听
/// Event_OpenMissionStory），不播时直接执行后续；ShowItemSumbitDialog 找到任务的交付 NPC，打开它的任务页交物品。
/// IsShow：可以选中 NPC、弹出对话（主角选中目标时查它；副本的剧情镜头结束时设回 true）。
/// </summary>
public class DialogCore
{
	private bool m_bIsShow = true;

	/// <summary>下一次打开 NPC 对话时直接进入的任务</summary>
	public MissionUnit CurMissionUnit;

	public bool IsShow
	{
		get { return m_bIsShow; }
		set { m_bIsShow = value; }
	}

	/// <summary>打开 NPC 对话</summary>
	public void ShowNpcDialog(Obj_NPC npc)
	{
		if (npc == null)
		{
			return;
		}
		MissionUnit missionUnit = CurMissionUnit;
		CurMissionUnit = null;
		UIManager.ShowUI(UIInfo.NpcDialogUI, (bool bSuccess, object[] param) =>
		{
			if (!bSuccess)
			{
				return;
			}
			StartCoroutineManager.inst.ProcessFun(GiveNpc(npc, missionUnit));
		});
	}

	// the dialog hides its root till the end of its first frame (NpcDialogLogic.DelayStart): the NPC goes to it after
	// that, so that its mission page's countdown finds the submit button's label
	private System.Collections.IEnumerator GiveNpc(Obj_NPC npc, MissionUnit missionUnit)
	{
		yield return new UnityEngine.WaitForEndOfFrame();
		if (missionUnit != null)
		{
			CEventManager.Instance.FireEvent<Obj_NPC, MissionUnit>(EEventType.Event_OpenMissionDialog, npc, missionUnit);
		}
		else
		{
			CEventManager.Instance.FireEvent<Obj_NPC>(EEventType.Event_SetNpcData, npc);
		}
	}

	/// <summary>播剧情对话 storyId，播完执行 callback(param)；showDialogue 为 false 时不播，直接执行</summary>
	public void SetStoryDialog(Obj_NPC npc, int storyId, Action<object> callback, object param, bool showDialogue = true)
	{
		if (!showDialogue || storyId == -1)
		{
			if (callback != null)
			{
				callback(param);
			}
			return;
		}
		CEventManager.Instance.FireEvent<Obj_NPC, int, Action<object>, object>(EEventType.Event_OpenMissionStory, npc, storyId, callback, param);
	}

	/// <summary>交物品的任务：打开交付 NPC 的任务对话页</summary>
	public void ShowItemSumbitDialog(MissionUnit missionUnit)
	{
		if (missionUnit == null)
		{
			return;
		}
		FB_MissionBase missionBase = FB_MissionBaseProvider.Instance.GetDataById(missionUnit.MissionId);
		if (missionBase == null)
		{
			return;
		}
		FB_RoleBaseAttr npcAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(missionBase.CompleteDataID);
		if (npcAttr == null)
		{
			return;
		}
		Obj_NPC npc = Singleton<ObjManager>.GetInstance().FindObjCharacterInSceneByRoleBaseId(npcAttr.Id, true) as Obj_NPC;
		if (npc == null)
		{
			return;
		}
		CurMissionUnit = missionUnit;
		ShowNpcDialog(npc);
	}
}
