/*
 * Shows or hides the mission marker over an NPC's head. UpdateNpcMissionBoard asks
 * HasAcceptableMission, which checks the NPC's mission ids one by one with the mission manager.
 */
using UnityEngine;
using Shark;

namespace Games.LogicObj
{
	/// <summary>
	/// NPC 头顶的信息板（NPCHeadInfo，挂在名字板物体上）和上面的任务标记：NPC 有主角现在能接的任务时显示。
	/// </summary>
	public partial class Obj_NPC
	{
		public NPCHeadInfo NPCHeadInfo
		{
			// This is fetched again on every call from the name-board object, so it stays null
			// until that board exists.
			get { return m_HeadInfoBoard != null ? m_HeadInfoBoard.GetComponent<NPCHeadInfo>() : null; }
		}

		// 身上有主角现在能接的任务
		public bool HasAcceptableMission()
		{
			MissionManager missionManager = GameManager.gameManager.MissionManager;
			if (missionManager == null)
			{
				return false;
			}
			// The loop stops at the first mission that can be accepted. An empty list or a missing
			// mission manager returns false, which hides the marker.
			for (int i = 0; i < m_listMissionID.Count; i++)
			{
				if (missionManager.IsNpcMissionCanAccepted(this, m_listMissionID[i]))
				{
					return true;
				}
			}
			return false;
		}

		public void UpdateNpcMissionBoard()
		{
			NPCHeadInfo headInfo = NPCHeadInfo;
			if (headInfo == null || headInfo.m_MissionBoard == null)
			{
				return;
			}
			headInfo.m_MissionBoard.SetActive(HasAcceptableMission());
		}
	}
}
