/*
 * Applies the player's function-open bit flags to two lists of objects set in the inspector. A
 * lock object holds the function id after the first underscore of its name and is shown while that
 * function is closed. A hide object holds the id in a child label named FunctionId and is shown
 * only once the function is open. CheckFunctionOpen runs at Awake and can be called again to
 * refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public partial class FunctionOpen : ComponentBase
{
	public override void Awake()
	{
		CheckFunctionOpen();
	}

	public override void OnDestroy()
	{
		m_LockObjList = null;
		m_HideObjList = null;
	}

	public void CheckFunctionOpen()
	{
		CheckFunctionOpen_Lock();
		CheckFunctionOpen_Hide();
	}

	private void CheckFunctionOpen_Hide()
	{
		if (m_HideObjList != null && m_HideObjList.Count > 0)
		{
			byte[] functionOpen = GameManager.gameManager.PlayerDataPool.FunctionOpen;
			for (int i = 0; i < m_HideObjList.Count; i++)
			{
				GameObject hideObj = m_HideObjList[i];
                if (!(hideObj == null))
                {
                    // The id is parsed from the label text, and null entries in the list are
                    // skipped.
                    int functionId = Convert.ToInt32(hideObj.transform.Find("FunctionId").GetComponent<UILabel>().text);
                    FB_FunctionBase datById = FB_FunctionBaseProvider.Instance.GetDataById(functionId);
                    if (datById == null)
                    {
                        // An id missing from the table is logged and the method returns, so the
                        // remaining entries keep their current state.
                        LogModule.ErrorLog("表 FunctionBase ID 為 " + functionId + "的數據不存在");
                        return;
                    }
                    // The bit at the row's ID in the FunctionOpen byte array marks the function as
                    // open.
                    if (!BitOperator.GetBitFlag(functionOpen, datById.ID))
                    {
                        if (hideObj.activeSelf)
                        {
                            hideObj.SetActive(false);
                        }
                    }
                    else if (!hideObj.activeSelf)
                    {
                        hideObj.SetActive(true);
                    }
                }
			}
		}
	}

	private void CheckFunctionOpen_Lock()
	{
		if (m_LockObjList != null && m_LockObjList.Count > 0)
		{
			byte[] functionOpen = GameManager.gameManager.PlayerDataPool.FunctionOpen;
			for (int i = 0; i < m_LockObjList.Count; i++)
			{
				GameObject lockObj = m_LockObjList[i];
				// For a name like Lock_12 the id is 12, the second part after splitting on
				// underscores.
				int functionId = Convert.ToInt32(lockObj.name.Split(new char[]
				{
					'_'
				})[1]);
				FB_FunctionBase datById = FB_FunctionBaseProvider.Instance.GetDataById(functionId);
				if (datById == null)
				{
					LogModule.ErrorLog("表 FunctionBase ID 為 " + functionId + "的數據不存在");
					return;
				}
				if (!BitOperator.GetBitFlag(functionOpen, datById.ID))
				{
					if (!lockObj.activeSelf)
					{
						lockObj.SetActive(true);
					}
				}
				else if (lockObj.activeSelf)
				{
					lockObj.SetActive(false);
				}
			}
		}
	}

	public void LockBtnOnClick(GameObject vObj)
	{
		// The id comes from the clicked object's name in the same way, and the row's locked tip is
		// shown.
		int functionId = Convert.ToInt32(vObj.name.Split(new char[]
		{
			'_'
		})[1]);
		FB_FunctionBase datById = FB_FunctionBaseProvider.Instance.GetDataById(functionId);
		if (datById == null)
		{
			LogModule.ErrorLog("表 FunctionBase ID 為 " + functionId + "的數據不存在");
			return;
		}
		MessageTipManager.ShowTips(datById.LockedTipsID);
	}

	public List<GameObject> m_LockObjList;

	public List<GameObject> m_HideObjList;
}
