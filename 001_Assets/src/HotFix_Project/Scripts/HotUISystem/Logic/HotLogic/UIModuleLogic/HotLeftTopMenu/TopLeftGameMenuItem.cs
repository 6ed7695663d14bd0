/*
 * Drives one button of the top-left main menu from a FB_TopLeftMenu row. InitInspector caches the
 * prefab's parts once, from Awake or from the first InitItem, TweenPosition or red-point call;
 * OnClose, OnOpen and SetQiPao read the cached fields without calling it, so one of those must
 * have run first, and PlayFirstShowTween does nothing before then. InitItem sets the icon, name
 * sprite and new mark and hides the bubble; OnClose and OnOpen play the fold tweens and flip
 * m_IsOpen, which ItemBtnOnClick checks before opening the window named by the row's first
 * parameter.
 */
using System.Collections.Generic;
using Games;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 主界面左上菜单的一个按钮（TopLeftMenu 表一行），与右上菜单的 GameMenuItem 同形：
/// 图标与名字图、红点、气泡（表的第 3 个参数是气泡文字的字典编号）、新功能标记，收起 / 展开的补间（Index：十位为行、个位为列），
/// 第一次出现时的放大动画；点击打开表的第 1 个参数所指的界面。
/// 预制体 AttributeList.m_lstGameObj：0 图标(UISprite) 1 红点 2 新功能标记 3 气泡(其下 Label) 4 收起补间(TweenAlpha+TweenPosition)
/// 5 名字图(UISprite) 6 展开补间(TweenPosition+TweenAlpha+TweenScale)；子节点 FirstOpenIcon(TweenScale) 为首次出现的放大。
/// </summary>
public class TopLeftGameMenuItem : ComponentBase
{
	private UISprite m_MenuIcon;
	private GameObject m_RedPoint;
	private GameObject m_NewIcon;
	private GameObject m_QiPao;
	private UILabel m_QiPaoLab;
	private TweenAlpha m_TweenAlpha;
	private TweenPosition m_TweenPosition;
	private UISprite m_NameLabelSp;
	private TweenPosition m_OpenTweenPos;
	private TweenAlpha m_OpenTweenAlpha;
	private TweenScale m_OpenTweenScale;
	private TweenScale m_FirstOpenTweenScale;
	private UIButton m_MenuBtn;
	private bool m_bInspectorInited;

	private FB_TopLeftMenu m_Data;
	private bool m_IsOpen = true;

	/// <summary>菜单的排位：十位为行（1、2），个位为行内的第几个</summary>
	public int Index { get; set; }

	/// <summary>收起时的补间（from 为展开时的位置）</summary>
	public TweenPosition TweenPosition
	{
		// Calls InitInspector so the fold tween can be read before Awake has run.
		get
		{
			InitInspector();
			return m_TweenPosition;
		}
	}

	public FB_TopLeftMenu MenuData
	{
		get { return m_Data; }
	}

	public override void Awake()
	{
		InitInspector();
	}

	private void InitInspector()
	{
		// The guard lets every entry point call InitInspector while the lookups and the click
		// binding run only once.
		if (m_bInspectorInited)
		{
			return;
		}
		m_bInspectorInited = true;
		List<GameObject> vObjList = GetAttrList().m_lstGameObj;
		m_MenuIcon = vObjList[0].GetComponent<UISprite>();
		m_RedPoint = vObjList[1];
		m_NewIcon = vObjList[2];
		m_QiPao = vObjList[3];
		Transform qiPaoLab = m_QiPao.transform.Find("Label");
		m_QiPaoLab = qiPaoLab != null ? qiPaoLab.GetComponent<UILabel>() : null;
		m_TweenAlpha = vObjList[4].GetComponent<TweenAlpha>();
		m_TweenPosition = vObjList[4].GetComponent<TweenPosition>();
		m_NameLabelSp = vObjList[5].GetComponent<UISprite>();
		GameObject openTweenObj = vObjList[6];
		m_OpenTweenPos = openTweenObj.GetComponent<TweenPosition>();
		m_OpenTweenAlpha = openTweenObj.GetComponent<TweenAlpha>();
		m_OpenTweenScale = openTweenObj.GetComponent<TweenScale>();
		Transform firstOpen = transform.Find("FirstOpenIcon");
		m_FirstOpenTweenScale = firstOpen != null ? firstOpen.GetComponent<TweenScale>() : null;
		m_MenuBtn = gameObject.GetComponent<UIButton>();
		if (m_MenuBtn != null)
		{
			// Clearing onClick first leaves ItemBtnOnClick as the button's only handler.
			m_MenuBtn.onClick.Clear();
			m_MenuBtn.onClick.Add(new EventDelegate(ItemBtnOnClick));
		}
	}

	public void InitItem(FB_TopLeftMenu vData, bool bIsOpen = true)
	{
		InitInspector();
		m_Data = vData;
		m_IsOpen = bIsOpen;
		gameObject.name = "TopLeftMenu_" + vData.ID;
		UIManager.SetMainUIIcon(m_MenuIcon, vData.Icon, 0);
		UIManager.SetMainUIIcon(m_NameLabelSp, vData.NameLabel, 0);
		m_NewIcon.SetActive(IsShowNewIcon(vData));
		if (m_QiPao.activeSelf)
		{
			m_QiPao.SetActive(false);
		}
	}

	// 对应功能刚开放、还没点开过
	private static bool IsShowNewIcon(FB_TopLeftMenu vData)
	{
		if (vData.FunctionBaseID == -1)
		{
			return false;
		}
		FB_FunctionBase funData = FB_FunctionBaseProvider.Instance.GetDataById(vData.FunctionBaseID);
		// Only function rows whose MFId lies in 400 to 799 can show the mark; MFId 350 or 800
		// gives false before the mission flag is read.
		if (funData == null || funData.MFId < 400 || funData.MFId > 799)
		{
			return false;
		}
		return funData.IsShowNewIcon && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)funData.MFId);
	}

	/// <summary>收起：淡出并向右收进去</summary>
	public void OnClose()
	{
		m_IsOpen = false;
		m_TweenAlpha.from = 1f;
		m_TweenAlpha.to = 0f;
		m_TweenAlpha.duration = 0.1f;
		m_TweenAlpha.PlayForward();
		Vector3 from = m_TweenPosition.from;
		// The fold target is the open position moved 60 to the right, e.g. from x 100 to x 160,
		// reached in 0.1 s.
		m_TweenPosition.to = new Vector3(from.x + 60f, from.y, from.z);
		m_TweenPosition.duration = 0.1f;
		m_TweenPosition.PlayForward();
	}

	/// <summary>展开：退回原位并淡入，行内越靠后越晚出现</summary>
	public void OnOpen()
	{
		m_IsOpen = true;
		m_TweenPosition.duration = 0.1f;
		m_TweenPosition.PlayReverse();
		m_TweenAlpha.PlayReverse();
		// The delay grows by 0.07 s per column past the second: Index 15 gives column 5, itemIndex
		// 3 and 0.22 s; columns 0 to 2 all get 0.01 s.
		int itemIndex = Mathf.Max(0, (Index % 10) - 2);
		float delayTime = 0.01f + itemIndex * 0.07f;
		m_OpenTweenPos.delay = delayTime;
		m_OpenTweenAlpha.delay = delayTime;
		m_OpenTweenScale.delay = delayTime;
		m_OpenTweenPos.ResetToBeginning();
		m_OpenTweenPos.PlayForward();
		m_OpenTweenAlpha.ResetToBeginning();
		m_OpenTweenAlpha.PlayForward();
		m_OpenTweenScale.ResetToBeginning();
		m_OpenTweenScale.PlayForward();
	}

	public void SetRedPointTrue()
	{
		InitInspector();
		if (!m_RedPoint.activeSelf)
		{
			m_RedPoint.SetActive(true);
		}
	}

	public void SetRedPointFalse()
	{
		InitInspector();
		if (m_RedPoint.activeSelf)
		{
			m_RedPoint.SetActive(false);
		}
	}

	/// <summary>气泡：文字为表的第 3 个参数（字典编号）</summary>
	public void SetQiPao(bool state)
	{
		if (m_QiPao.activeSelf != state)
		{
			m_QiPao.SetActive(state);
		}
		if (state && m_Data != null)
		{
			UIManager.SetLabel(m_QiPaoLab, StrDictionary.GetClientDictionaryString(m_Data.GetParamList(2)));
		}
	}

	/// <summary>新开放的菜单第一次出现：放大弹出</summary>
	public void PlayFirstShowTween()
	{
		if (m_FirstOpenTweenScale == null)
		{
			return;
		}
		m_FirstOpenTweenScale.ResetToBeginning();
		m_FirstOpenTweenScale.PlayForward();
	}

	private void ItemBtnOnClick()
	{
		// Clicks are ignored before InitItem and while the menu is folded.
		if (m_Data == null || !m_IsOpen)
		{
			return;
		}
		if (m_QiPao.activeSelf)
		{
			m_QiPao.SetActive(false);
		}
		int uiId = m_Data.GetParamList(0);
		// A negative first parameter means the button opens no window.
		if (uiId >= 0)
		{
			UIManager.ShowUI(uiId);
		}
	}
}
