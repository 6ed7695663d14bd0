/*
 * Shows a tip pop-up for one BenYuan item next to the control that opened it. Awake binds the
 * widgets, creates itemRoot01 and starts a per-frame timer. Init must then be called with a
 * position and side. It reads the selected item and its source control from the player data pool,
 * fills name and description, optionally lists ways to obtain the item, then sizes and places the
 * background. Every frame, CheckToClose closes the window when a click or new touch falls outside
 * both the background and the source control.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using hotfix.FB;

public class TipBenYuanItem : ComponentBase
{
	private bool m_bIsShowGetPath = true;

	private BenYuanItemCtrl m_BenYuanCtrl;

	private UILabel m_ItemName;

	private UILabel m_ItemDesc;

	private GameObject _PopGetPathObj;

	private UIScrollView _PathScrollView;

	private UIGrid _PathGrid;

	private GameObject _GetPathItemObj;

	private UILabel m_NoPathLabel;

	private GameObject m_GetPathBg;

	private GameObject itemRoot01;

	private UIWidget m_AnchorWidget;

	private Transform m_AnchorWidgetTr;

	private UISprite m_BgIcon;

	private UISprite m_QualityBg;

	private UIScrollView m_ItemScrollView;

	private BoxCollider m_CenterBox;

	private BenYuanItemCtrl m_ItemCtrl = null;

	private SMDBenYuanItemUnit m_SelectItem;

	private GameObject m_ButtonGo = null;

	private FB_BenYuanItemBase m_BenYuanData;

	private void SetAttributes()
	{
		AttributeList attrList = GetAttrList();
		m_BenYuanCtrl = CheckAndAddComp<BenYuanItemCtrl>(attrList.m_lstGameObj[0], true);
		m_ItemName = attrList.m_lstGameObj[1].GetComponent<UILabel>();
		m_ItemDesc = attrList.m_lstGameObj[2].GetComponent<UILabel>();
		_PopGetPathObj = attrList.m_lstGameObj[3];
		_PathScrollView = attrList.m_lstGameObj[4].GetComponent<UIScrollView>();
		_PathGrid = attrList.m_lstGameObj[5].GetComponent<UIGrid>();
		_GetPathItemObj = attrList.m_lstGameObj[6];
		m_NoPathLabel = attrList.m_lstGameObj[7].GetComponent<UILabel>();
		m_GetPathBg = attrList.m_lstGameObj[8];
		m_AnchorWidget = attrList.m_lstGameObj[9].GetComponent<UIWidget>();
		m_AnchorWidgetTr = m_AnchorWidget.transform;
		m_BgIcon = attrList.m_lstGameObj[10].GetComponent<UISprite>();
		m_QualityBg = attrList.m_lstGameObj[11].GetComponent<UISprite>();
		m_ItemScrollView = attrList.m_lstGameObj[12].GetComponent<UIScrollView>();
		m_CenterBox = attrList.m_lstGameObj[13].GetComponent<BoxCollider>();
	}

	/// <summary>
	/// Sets the pivot to the edge facing away from the side and shifts each child by half the
	/// width, so the pop-up grows outward from that edge. It then plays a 0.25 s scale from zero to
	/// one that ignores time scale, reusing an existing TweenScale when present.
	/// </summary>
	private void ScaleEffect(bool bIsRight)
	{
		if (!(m_AnchorWidget != null))
		{
			return;
		}
		if (bIsRight)
		{
			m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
			for (int i = 0; i < m_AnchorWidgetTr.childCount; i++)
			{
				m_AnchorWidgetTr.GetChild(i).localPosition = new Vector3(m_AnchorWidget.width / 2, 0f, 0f);
			}
		}
		else
		{
			m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
			for (int j = 0; j < m_AnchorWidgetTr.childCount; j++)
			{
				m_AnchorWidgetTr.GetChild(j).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0f, 0f);
			}
		}
		TweenScale tweenScale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
		if (tweenScale == null)
		{
			tweenScale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
		}
		tweenScale.from = Vector3.zero;
		tweenScale.to = new Vector3(1f, 1f, 1f);
		tweenScale.style = UITweener.Style.Once;
		tweenScale.duration = 0.25f;
		tweenScale.delay = 0f;
		tweenScale.ignoreTimeScale = true;
		tweenScale.animationCurve = new AnimationCurve(new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f), new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f), new Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
	}

	public override void Awake()
	{
		SetAttributes();
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	public override void Update()
	{
		CheckToClose();
	}

	public void Init(Vector3 pos, bool bIsRight, bool bIsShowGetPath)
	{
		ScaleEffect(bIsRight);
		m_bIsShowGetPath = bIsShowGetPath;
		m_SelectItem = GameManager.gameManager.PlayerDataPool.TipBenYuanItem;
		m_ItemCtrl = GameManager.gameManager.PlayerDataPool.BenYuanItemCtrl;
		if (m_ItemCtrl != null)
		{
			m_ButtonGo = m_ItemCtrl.gameObject;
		}
		else
		{
			m_ButtonGo = null;
		}
		// Without a selected item, the data comes from the control's ItemData; otherwise it is
		// looked up by the selected item's id. Null data leaves the widgets untouched.
		if (m_SelectItem == null)
		{
			m_BenYuanData = m_ItemCtrl.ItemData;
		}
		else
		{
			m_BenYuanData = FB_BenYuanItemBaseProvider.Instance.GetDataById(m_SelectItem.Id);
		}
		if (m_BenYuanData == null)
		{
			return;
		}
		m_BenYuanCtrl.ChangeItem(m_SelectItem);
		m_ItemName.text = m_BenYuanData.Name;
		m_ItemDesc.text = m_BenYuanData.ItemDesc.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n");
		// The path panel is switched on before filling so its rows lay out, then hidden again if
		// paths are not wanted.
		_PopGetPathObj.SetActive(true);
		if (bIsShowGetPath)
		{
			InitGetPathList();
		}
		else
		{
			_PopGetPathObj.SetActive(false);
		}
		UpdateSize(pos, bIsRight);
	}

	private void InitGetPathList()
	{
		FB_GetPathInfo pathInfo = FB_GetPathInfoProvider.Instance.GetDataById(m_BenYuanData.GetPathID);
		if (pathInfo == null)
		{
			return;
		}
		// A NoPathID of -1 means show the list; any other value is a dictionary id for the text
		// shown instead.
		if (pathInfo.NoPathID == -1)
		{
			m_NoPathLabel.gameObject.SetActive(false);
			m_GetPathBg.SetActive(true);
			List<int> pathIdList = GetPathIdList(FBTools.GetListInt(pathInfo.GetGetPathInfoIDList, pathInfo.GetPathInfoIDListLength));
			if (pathIdList.Count <= 0)
			{
				return;
			}
			// Existing rows are hidden first, then rows are fetched per path through
			// NGUITools.GetChild with itemRoot01 and the template. A missing path entry ends the
			// method at that point.
			NGUITools.HideChildren(_PathGrid, itemRoot01, 0);
			for (int i = 0; i < pathIdList.Count; i++)
			{
				FB_GetPathBase pathBase = FB_GetPathBaseProvider.Instance.GetDataById(pathIdList[i]);
				if (pathBase == null)
				{
					return;
				}
				GameObject child = NGUITools.GetChild(_PathGrid.gameObject, itemRoot01, _GetPathItemObj);
				GetPathItem getPathItem = CheckAndAddComp<GetPathItem>(child, true);
				getPathItem.InitItem(pathBase, -1, i, false, false, false, string.Empty);
			}
			_PathGrid.Reposition();
			_PathScrollView.ResetPosition();
		}
		else
		{
			m_NoPathLabel.gameObject.SetActive(true);
			m_GetPathBg.SetActive(false);
			m_NoPathLabel.text = StrDictionary.GetClientDictionaryString(pathInfo.NoPathID);
		}
	}

	/// <summary>
	/// Drops -1 placeholders; [3, -1, 7] gives [3, 7].
	/// </summary>
	private List<int> GetPathIdList(List<int> vDataList)
	{
		List<int> pathIds = new List<int>();
		for (int i = 0; i < vDataList.Count; i++)
		{
			if (vDataList[i] != -1)
			{
				pathIds.Add(vDataList[i]);
			}
		}
		return pathIds;
	}

	/// <summary>
	/// The height starts at 172 plus the description area. Content taller than 241 gets a fixed 250
	/// area, a full-size collider and dragging. Otherwise the collider matches the content and is
	/// raised by half the unused space: content 100 leaves 150 blank, centre y 75, height 272.
	/// </summary>
	public void UpdateSize(Vector3 pos, bool bIsRight)
	{
		int bgWidth = m_BgIcon.width;
		int bgHeight = 172;
		if (m_ItemScrollView.bounds.size.y > 241f)
		{
			m_CenterBox.center = Vector3.zero;
			m_CenterBox.size = new Vector3(m_ItemScrollView.bounds.size.x, 250f, m_ItemScrollView.bounds.size.z);
			m_ItemScrollView.disableDragIfFits = false;
			bgHeight += 250;
		}
		else
		{
			int blankHeight = 250 - (int)m_ItemScrollView.bounds.size.y;
			m_CenterBox.center = new Vector3(0f, blankHeight / 2, 0f);
			m_CenterBox.size = m_ItemScrollView.bounds.size;
			m_ItemScrollView.disableDragIfFits = true;
			bgHeight += (int)m_ItemScrollView.bounds.size.y;
		}
		if (m_bIsShowGetPath)
		{
			// The path panel sits just below the content. A no-path label adds 90 and a path list
			// adds 170.
			_PopGetPathObj.transform.localPosition = new Vector3(0f, -bgHeight + 10, 0f);
			if (m_NoPathLabel.gameObject.activeSelf)
			{
				bgHeight += 90;
			}
			else
			{
				bgHeight += 170;
			}
		}
		if (bIsRight)
		{
			pos.x += bgWidth / 2;
		}
		else
		{
			pos.x -= bgWidth / 2;
		}
		m_BgIcon.height = bgHeight;
		UIRoot uIRoot = UIRoot.list[0];
		if (uIRoot == null)
		{
			LogModule.ErrorLog("UIRoot is null !");
		}
		// Moves pos.y up so the background's lower edge stays within half the root height. Root
		// height 720, background 500 and y 100 give y 140.
		float halfScreenHeight = uIRoot.manualHeight / 2;
		if ((float)m_BgIcon.height > pos.y + halfScreenHeight)
		{
			pos.y = (float)m_BgIcon.height - halfScreenHeight;
		}
		float halfScreenWidth = uIRoot.manualWidth / 2;
		// The right-edge clamp applies only when opening to the right.
		if (bIsRight && pos.x + bgWidth / 2 > halfScreenWidth)
		{
			pos.x = halfScreenWidth - bgWidth / 2;
		}
		base.transform.localPosition = pos;
	}

	public void CheckToClose()
	{
		// Editor and standalone builds use the left mouse press; other builds use touches.
		if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
		{
			if (!Input.GetMouseButtonDown(0))
			{
				return;
			}
			bool isClickOutside = true;
			Vector3 mousePosition = Input.mousePosition;
			RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePosition));
			foreach (RaycastHit raycastHit in hits)
			{
				if (raycastHit.collider.gameObject == m_BgIcon.gameObject)
				{
					isClickOutside = false;
					break;
				}
				if (m_ButtonGo != null && raycastHit.collider.gameObject == m_ButtonGo)
				{
					isClickOutside = false;
					break;
				}
			}
			if (isClickOutside)
			{
				ClosePopItemUI();
			}
			return;
		}
		if (Input.touchCount <= 0)
		{
			return;
		}
		bool isTouchOutside = true;
		for (int j = 0; j < Input.touchCount; j++)
		{
			Touch touch = Input.GetTouch(j);
			// A touch that is moving, ended or held still counts as inside and stops the check, so
			// only other phases are raycast.
			if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
			{
				isTouchOutside = false;
				break;
			}
			RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
			foreach (RaycastHit raycastHit2 in hits)
			{
				if (raycastHit2.collider.gameObject == m_BgIcon.gameObject)
				{
					isTouchOutside = false;
					break;
				}
				if (m_ButtonGo != null && raycastHit2.collider.gameObject == m_ButtonGo)
				{
					isTouchOutside = false;
					break;
				}
			}
			if (!isTouchOutside)
			{
				break;
			}
		}
		if (isTouchOutside)
		{
			ClosePopItemUI();
		}
	}

	/// <summary>
	/// Deselects the source control and drops the reference before closing the window.
	/// </summary>
	public void ClosePopItemUI()
	{
		if (m_ItemCtrl != null)
		{
			m_ItemCtrl.SetSelect(false);
		}
		m_ItemCtrl = null;
		UIManager.CloseUI(372, true);
	}
}
