/*
 * Keeps three slot objects in a row under a root and one loaded model per slot.
 * InitTeamMemberModel asks ObjManager.ReloadModel to load into a slot, and OnLoadMemberModel
 * adopts the result through a callback. m_bShow holds the visibility given to models that arrive
 * after SetAllModel.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 队伍界面上并排显示的队员假模型：在假模型节点（ActiveScene.TeamFakeObjTrans）下每个位置一个节点，
/// 队员的模型（FB_CharModel）加载到对应位置下；界面显示隐藏时整体显示隐藏，关闭时全部删掉。
/// </summary>
public class TeamFakeObject
{
	// 位置数和相邻位置的间距
	public const int MemberCount = 3;
	private const float MemberSpacing = 1.5f;

	private Transform m_Root;
	private GameObject[] m_Slots = new GameObject[MemberCount];
	private GameObject[] m_Models = new GameObject[MemberCount];
	private bool m_bShow = true;

	public Transform Root
	{
		get { return m_Root; }
	}

	public void InitTeamFakeObject(Transform root)
	{
		// Models from an earlier root are destroyed first; the slot objects themselves are kept
		// and moved under the new root.
		DeleteAllModel();
		m_Root = root;
		if (m_Root == null)
		{
			return;
		}
		for (int i = 0; i < MemberCount; i++)
		{
			if (m_Slots[i] == null)
			{
				m_Slots[i] = new GameObject("Member" + i);
			}
			Transform slot = m_Slots[i].transform;
			slot.parent = m_Root;
			// Slots are centred on the root: with 3 slots and a spacing of 1.5, x is -1.5, 0 and
			// 1.5.
			slot.localPosition = new Vector3((i - (MemberCount - 1) * 0.5f) * MemberSpacing, 0f, 0f);
			slot.localRotation = Quaternion.identity;
			m_Slots[i].layer = m_Root.gameObject.layer;
		}
	}

	// 把队员的模型放到第 nPos 个位置
	public void InitTeamMemberModel(int nPos, TeamMemberUnit unit)
	{
		if (unit == null || nPos < 0 || nPos >= MemberCount || m_Slots[nPos] == null)
		{
			return;
		}
		DeleteTeamMemberModel(nPos);
		FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(unit.ModelId);
		if (charModel == null)
		{
			return;
		}
		GameObject slot = m_Slots[nPos];
		ObjManager.ReloadModel(slot, charModel.ResPath, nPos, unit, charModel.Id, OnLoadMemberModel);
	}

	private void OnLoadMemberModel(string modelName, GameObject resObj, object param1, object param2, object param3)
	{
		// The position comes back as param1, which InitTeamMemberModel hands to ReloadModel as
		// nPos.
		int nPos = (int)param1;
		if (resObj == null)
		{
			return;
		}
		// A result that arrives after the slot is gone, or that is not parented under its slot, is
		// destroyed rather than kept.
		if (m_Slots[nPos] == null || resObj.transform.parent != m_Slots[nPos].transform)
		{
			Object.Destroy(resObj);
			return;
		}
		// If two loads for one slot both finish, the later one replaces and destroys the earlier
		// model.
		if (m_Models[nPos] != null)
		{
			Object.Destroy(m_Models[nPos]);
		}
		m_Models[nPos] = resObj;
		resObj.SetActive(m_bShow);
	}

	public void DeleteTeamMemberModel(int nPos)
	{
		if (nPos < 0 || nPos >= MemberCount)
		{
			return;
		}
		if (m_Models[nPos] != null)
		{
			Object.Destroy(m_Models[nPos]);
			m_Models[nPos] = null;
		}
	}

	public void SetAllModel(bool bShow = true)
	{
		m_bShow = bShow;
		for (int i = 0; i < MemberCount; i++)
		{
			if (m_Models[i] != null)
			{
				m_Models[i].SetActive(bShow);
			}
		}
	}

	public void DeleteAllModel()
	{
		for (int i = 0; i < MemberCount; i++)
		{
			DeleteTeamMemberModel(i);
		}
	}
}
