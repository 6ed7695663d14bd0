/*
 * Shows a prompt that counts down from 30 seconds and offers to send the player to a matched
 * idle-combat spot. An Event_InitTempCobat event calls InitTip, which fills the text from
 * MiniMapData and the player's defence and resets the option check. Update lowers the timer each
 * frame and rewrites the OK label when the whole-second value changes. When the timer runs out, it
 * either closes the panel or takes the same go-to path as the button. Each button path writes
 * PlayerPreferenceData.AutoCombatWhenAFK as the inverse of the option toggle before closing UI
 * 428.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class TempLeavePanel : ComponentBase
{
	private GameObject m_CloseBtn;

	private UILabel m_labelText;

	private GameObject m_OKButton;

	private GameObject m_CancelButton;

	private UILabel m_OKLabel;

	private GameObject m_Option;

	private GameObject m_OptionIcon;

	private UILabel m_OptionLabel;

	private GameObject m_CancelBtn;

	/// <summary>
	/// Flipped by the option button; when true the icon is shown and AutoCombatWhenAFK is written
	/// as false.
	/// </summary>
	private bool m_OptionEnable;

	private float m_fCountDown = 30f;

	private int m_nCountDownDicID = -1;

	/// <summary>
	/// Working timer that Update lowers; m_fCountDown mirrors it so the CountDown property and the
	/// label read the same value.
	/// </summary>
	private float m_fCountDonwTime = 30f;

	/// <summary>
	/// Target base depth for InitLayer; at -1 no depth shifting happens.
	/// </summary>
	private int Layer = -1;

	/// <summary>
	/// Last whole-second value shown on the OK label; starting at -1 forces a refresh on the first
	/// frame, e.g. 29.98 truncates to 29.
	/// </summary>
	private int nTime1 = -1;

	public float CountDown
	{
		get
		{
			return m_fCountDown;
		}
		set
		{
			m_fCountDown = value;
		}
	}

	public override void Awake()
	{
		// Buttons and labels must be resolved before the listener registered by OnEnable can call
		// InitTip.
		InitAttrList();
		OnEnable();
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	public override void Update()
	{
		m_fCountDonwTime -= Time.deltaTime;
		m_fCountDown = m_fCountDonwTime;
		// Truncation keeps the label at 29 from 29.99 down to 29.0, so the text changes once per
		// second rather than every frame.
		if (nTime1 != (int)m_fCountDown)
		{
			nTime1 = (int)m_fCountDown;
			SetOKLabelTxt();
		}
		if (m_fCountDonwTime <= 0f)
		{
			// Checked here because OnGoToBtnClick returns without closing when there is no matched
			// map entry, which would leave the panel open with the timer below zero.
			if (MiniMapData.GetPerfectGuaJiMiniMapData() == null)
			{
				UIManager.CloseUI(428);
				return;
			}
			OnGoToBtnClick();
		}
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_InitTempCobat, InitTip);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitTempCobat, InitTip);
	}

	public void InitTip()
	{
		InitLayer();
		InitLabel();
		m_CloseBtn.SetActive(true);
		InitOption();
		SetOKLabelTxt();
	}

	public void InitAttrList()
	{
		// Indices in m_lstGameObj and m_lstUIButton must match the order set on the prefab's
		// AttributeList; button 0 closes, 1 toggles the option, 2 cancels and 3 goes to the spot.
		AttributeList attrList = base.transform.GetComponent<AttributeList>();
		List<GameObject> m_lstGameObj = attrList.m_lstGameObj;
		m_CloseBtn = m_lstGameObj[0];
		m_OKButton = m_lstGameObj[1];
		m_CancelButton = m_lstGameObj[2];
		m_Option = m_lstGameObj[3];
		m_OptionIcon = m_lstGameObj[4];
		m_labelText = m_lstGameObj[5].GetComponent<UILabel>();
		m_OKLabel = m_lstGameObj[6].GetComponent<UILabel>();
		m_OptionLabel = m_lstGameObj[7].GetComponent<UILabel>();
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnMessageBoxOptionClick));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(CancelBtnOnClick));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnGoToBtnClick));
	}

	private void InitOption()
	{
		m_Option.gameObject.SetActive(value: true);
		m_OptionIcon.gameObject.SetActive(m_OptionEnable);
	}

	private void InitLabel()
	{
		// With no matched scene id the texts and the OK and cancel buttons are left as they were.
		if (MiniMapData.GetPerfectGuaJiSceneId() == -1)
		{
			LogModule.DebugLog("沒有配置跟玩家戰鬥力匹配的掛機怪");
			return;
		}
		string defenceText = GameManager.gameManager.PlayerDataPool.AttrData.PMDefence.ToString();
		string name = FB_SceneClassProvider.Instance.GetDataById(MiniMapData.GetPerfectGuaJiSceneId()).Name;
		string name2 = MiniMapData.GetPerfectGuaJiMiniMapData().Name;
		m_OptionLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11415);
		// Fills dictionary text 1660000 with the player's PMDefence value, the scene name and the
		// minimap entry name, in that order.
		m_labelText.text = StrDictionary.GetClientDictionaryString(1660000, defenceText, name, name2);
		m_OKButton.SetActive(value: true);
		m_CancelButton.SetActive(value: true);
	}

	private void InitLayer()
	{
		// Shifts every UIPanel on this object and its children so each keeps its offset from the
		// configured nLayer but starts from Layer; Layer 100, nLayer 50 and a child depth 52 give
		// 102.
		if (Layer != -1)
		{
			List<UIPanel> panelList = new List<UIPanel>();
			UIPanel uIPanel = base.gameObject.GetComponent<UIPanel>();
			if (uIPanel != null)
			{
				panelList.Add(uIPanel);
			}
			Utils.GetComponentInChilds(base.transform, panelList);
			UIPathData uIPathData = UIPathData.GetUIPathData(base.gameObject.name);
			if (uIPathData == null)
			{
				return;
			}
			int nLayer = uIPathData.nLayer;
			for (int i = 0; i < panelList.Count; i++)
			{
				UIPanel childPanel = panelList[i];
				childPanel.depth = Layer + childPanel.depth - nLayer;
			}
		}
	}

	private void SetOKLabelTxt()
	{
		string clientDictionaryString_WithNameSex = StrDictionary.GetClientDictionaryString_WithNameSex(1668000);
		m_OKLabel.text = (m_OKLabel.text = $"{clientDictionaryString_WithNameSex}({(int)CountDown})");
	}

	public void OnMessageBoxOptionClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		m_OptionEnable = !m_OptionEnable;
		m_OptionIcon.SetActive(m_OptionEnable);
	}

	public void OnGoToBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		FB_MiniMap perfectGuaJiMiniMapData = MiniMapData.GetPerfectGuaJiMiniMapData();
		MiniMapPanel miniMapPanel = Singleton<MiniMapPanel>.Instance;
		_ = Singleton<ObjManager>.Instance.MainPlayer;
		if (perfectGuaJiMiniMapData == null)
		{
			return;
		}
		// A Scene of -1 makes the path target the scene currently running.
		if (perfectGuaJiMiniMapData.Scene == -1)
		{
			GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = GameManager.gameManager.RunningScene;
		}
		else
		{
			GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = perfectGuaJiMiniMapData.Scene;
		}
		AutoSearchPoint autoSearchPoint = new AutoSearchPoint(MiniMapData.GetPerfectGuaJiSceneId(), new Vector3(perfectGuaJiMiniMapData.PosX, perfectGuaJiMiniMapData.PosY, perfectGuaJiMiniMapData.PosZ));
		// Written before path building, so the preference follows the option whether or not a path
		// is found.
		PlayerPreferenceData.AutoCombatWhenAFK = !m_OptionEnable;
		// On arrival the path calls OnAutoSearchEnd_GuaJi, which puts the main player into auto
		// combat; the minimap path is drawn only when BuildPath reports success, but the panel
		// closes either way.
		if (GameManager.gameManager.AutoSearch.BuildPath(autoSearchPoint, true, true, 0f, OnAutoSearchEnd_GuaJi, new object[2]))
		{
			miniMapPanel.DrawPathPoint();
		}
		UIManager.CloseUI(428);
	}

	private void OnAutoSearchEnd_GuaJi(params object[] objects)
	{
		Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();
	}

	public void CancelBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		PlayerPreferenceData.AutoCombatWhenAFK = !m_OptionEnable;
		PlayerPreferenceData.AutoCombatWhenAFK = !m_OptionEnable;
		UIManager.CloseUI(428);
	}

	public void CloseUIBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
		PlayerPreferenceData.AutoCombatWhenAFK = !m_OptionEnable;
		UIManager.CloseUI(428);
	}
}
