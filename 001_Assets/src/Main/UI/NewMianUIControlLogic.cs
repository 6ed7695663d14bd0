/*
 * Finds main-UI widgets by anchor region and id, builds the fixed set of anchored widgets, and
 * queues callbacks that wait for a widget by id. GetObjByAnchor looks in the region's dictionary
 * of live objects first, and on a miss passes the callback to a loader registered in mUIDict.
 * AddCallBackFunc and InvokeLoadCallBack share mUIDictFunc: the first appends a waiting callback
 * to an id's list, and the second hands the built object to every queued callback, then empties
 * the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Games.UI;
using Games;

public partial class NewMianUIControlLogic : ComponentBase
{

	/// <summary>
	/// OnCallBack runs at once if the region holds nId. Otherwise it runs only through an mUIDict
	/// loader, and if no loader is registered it is never called.
	/// </summary>
	public void GetObjByAnchor(EMainUIAchorType eType, int nId, LoadCallBack OnCallBack)
	{
		GameObject anchorObj = null;

		switch (eType)
		{
			case EMainUIAchorType.Type_Top:
				{
					m_TopDict.TryGetValue(nId, out anchorObj);
				}
				break;
			case EMainUIAchorType.Type_TopRight:
				{
					m_TopRightDict.TryGetValue(nId, out anchorObj);
				}
				break;
			case EMainUIAchorType.Type_TopLeft:
				{
					m_TopLeftDict.TryGetValue(nId, out anchorObj);
				}
				break;
			case EMainUIAchorType.Type_Bottom:
				{
					m_BottomDict.TryGetValue(nId, out anchorObj);
				}
				break;
			case EMainUIAchorType.TYpe_BottomRight:
				{
					m_BottomRightDict.TryGetValue(nId, out anchorObj);
				}
				break;
			case EMainUIAchorType.Type_BottomLeft:
				{
					m_BottomLeftDict.TryGetValue(nId, out anchorObj);
				}
				break;
			case EMainUIAchorType.Type_Center:
				{
					m_CenterDict.TryGetValue(nId, out anchorObj);
				}
				break;
			case EMainUIAchorType.Type_Left:
				{
					m_LeftDict.TryGetValue(nId, out anchorObj);
				}
				break;
		}

		if (null != anchorObj)
		{
			OnCallBack(anchorObj);
		}
		else
		{
			Action<LoadCallBack> loadFunc;

			if (mUIDict.TryGetValue(nId, out loadFunc))
			{
				loadFunc(OnCallBack);

			}
		}
	}

	public void InitDependicesUI()
	{
		// Needs at least six prefabs, used in list order. Index 0 goes to bottom-left, 1 to
		// top-left, 2 to left, 3 to top-right, 4 to bottom-right and 5 to bottom.
		List<GameObject> lstAchor = this.GetAttrList().m_lstGameObj;

		GameObject instGo = NGUITools.AddChild(m_BottomLeftRoot, lstAchor[0]);
		this.ResetObjName(instGo);

		// Dictionary.Add throws on a duplicate key, so a second call of this method throws here.
		m_BottomLeftDict.Add(187, instGo);

		instGo = NGUITools.AddChild(m_TopLeftRoot, lstAchor[1]);
		Instance.ResetObjName(instGo);
		Instance.CheckAndAddComp<PlayerInfoBoardLogic>(instGo);
		Instance.m_TopLeftDict.Add(206, instGo);

		instGo = NGUITools.AddChild(m_LeftRoot, lstAchor[2]);
		Instance.CheckAndAddComp<MissionCSStage>(instGo);
		Instance.ResetObjName(instGo);
		Instance.m_LeftDict.Add(198, instGo);

		instGo = NGUITools.AddChild(m_TopRightRoot, lstAchor[3]);
		Instance.ResetObjName(instGo);
		Instance.CheckAndAddComp<MiniMapControlLogic>(instGo);
		Instance.m_TopRightDict.Add(207, instGo);

		instGo = NGUITools.AddChild(m_BottomRightRoot, lstAchor[4]);
		Instance.ResetObjName(instGo);
		Instance.CheckAndAddComp<SkillBarLogic>(instGo);
		Instance.m_BottomRightDict.Add(190, instGo);

		instGo = NGUITools.AddChild(m_BottomRoot, lstAchor[5]);
		Instance.ResetObjName(instGo);
		Instance.CheckAndAddComp<MainChatUILogic>(instGo);
		Instance.m_BottomDict.Add(184, instGo);
	}


	#region 加载发射器

	private void InvokeLoadCallBack(int uId, GameObject instGo)
	{
		// The indexer throws KeyNotFoundException if no callback was ever queued for uId through
		// AddCallBackFunc.
		List<LoadCallBack> callFuncs = mUIDictFunc[uId];

		for (int i = 0; i < callFuncs.Count; i++)
		{
			if (callFuncs[i] != null)
			{
				callFuncs[i](instGo);
			}
		}

		// Clearing keeps the key in the dictionary, so a later AddCallBackFunc for this id returns
		// true.
		callFuncs.Clear();
	}
	#endregion
	/// <summary>
	/// Returns false only when it creates the id's list. For example, the first call for id 187
	/// returns false and the second returns true.
	/// </summary>
	private bool AddCallBackFunc(int uId, LoadCallBack loadCallFunc)
	{
		List<LoadCallBack> callFuncs;
		if (mUIDictFunc.TryGetValue(uId, out callFuncs))
		{
			callFuncs.Add(loadCallFunc);
			return true;
		}
		else
		{
			mUIDictFunc[uId] = new List<LoadCallBack>()
			{
				loadCallFunc
			};
			return false;
		}
	}

}
