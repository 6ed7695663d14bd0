/*
 * Shows a main-UI preview of the next function to unlock. Awake subscribes and asks the
 * function-prepare manager to check. Event_InitFuncPer then fills the icon, name and unlock text
 * and stores the row, while the show and close events move the root on or off screen. A click
 * opens the tip UI, which gets the stored row through Event_InitFuncPerTip once it has opened.
 */
using Shark;
using UnityEngine;

public class FuncPerUILogic : ComponentBase
{
	private void InitInspector()
	{
		// The root is hidden by moving it to this far-off position, not by deactivating it.
		m_Close = new Vector3(5000f, 5000f, 0f);
		vScripy = GetAttrList();
		System.Collections.Generic.List<GameObject> lstGameObj = vScripy.m_lstGameObj;
		m_FuncPerRoot = lstGameObj[0];
		m_FuncIcon = lstGameObj[1].GetComponent<UISprite>();
		m_FuncName = lstGameObj[2].GetComponent<UILabel>();
		m_OpenLimit = lstGameObj[3].GetComponent<UILabel>();
		m_Effect = lstGameObj[4];
		// NGUITools.AddChild instantiates the sixth list object as a child of the effect object.
		NGUITools.AddChild(m_Effect, lstGameObj[5]);
		vScripy.m_lstUIButton[0].onClick.Add(new EventDelegate(ItemBtnOnClick));
		Ji = Utils.Ji;
		JiKaiQi = StrDictionary.GetClientDictionaryString(1662021);
	}

	public override void Awake()
	{
		InitInspector();
		OnEnable();
		// Start runs after subscription, so any InitFuncPer event raised by the manager's check
		// reaches InitFuncPer.
		Start();
	}

	private void Start()
	{
		GameManager.gameManager.FuncPerManager.CheckFuncPerpare();
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<FB_FunctionPrepare>(EEventType.Event_InitFuncPer, InitFuncPer);
		CEventManager.Instance.RegisterEvent(EEventType.Event_ShowFuncPer, ShowFuncPer);
		CEventManager.Instance.RegisterEvent(EEventType.Event_CloseFuncPer, CloseFuncPer);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<FB_FunctionPrepare>(EEventType.Event_InitFuncPer, InitFuncPer);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowFuncPer, ShowFuncPer);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseFuncPer, CloseFuncPer);
	}

	public override void OnDestroy()
	{
		OnDisable();
		m_FuncPerRoot = null;
		m_FuncIcon = null;
		m_FuncName = null;
		m_OpenLimit = null;
		m_Effect = null;
	}

	private void InitFuncPer(FB_FunctionPrepare vData)
	{
		m_Data = vData;
		m_FuncIcon.spriteName = vData.FuncIcon;
		m_FuncIcon.MakePixelPerfect();
		m_FuncName.text = vData.FunctionName;

		// Levels above 350 use the Utils.Ji suffix and lower levels the text of entry 1662021. ID
		// 999 overrides both with entry 194302.
		if (vData.FuncClass > 350)
		{
			m_OpenLimit.text = Utils.GetLvlString(vData.FuncClass, true) + Ji;
		}
		else
		{
			m_OpenLimit.text = Utils.GetLvlString(vData.FuncClass, true) + JiKaiQi;
		}

		if(vData!=null && vData.ID == 999)
        {
			m_OpenLimit.text = StrDictionary.GetClientDictionaryString(194302);
		}
		
	}

	private void ShowFuncPer()
	{
		m_FuncPerRoot.transform.localPosition = new Vector3(0f, 38f, 0f);
	}

	private void CloseFuncPer()
	{
		m_FuncPerRoot.transform.localPosition = m_Close;
	}

	public void ItemBtnOnClick()
	{
		// Clicks do nothing until the ESMID_FuncZhenXi mission is either held or done.
		if (!GameManager.gameManager.MissionManager.IsMissionHaveDone((int)ESpeicalMissionID.ESMID_FuncZhenXi)
			&& ! GameManager.gameManager.MissionManager.IsHaveMission((int)ESpeicalMissionID.ESMID_FuncZhenXi))
		{
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_Data != null)
		{
            UIManager.CloseAllTipUI();
			UIManager.ShowUI((int)UIInfo.FuncPerTipUI, new UILoadTask.OnOpenUIDelegate(OpenUIOnCall_TipFuncPer));
        }
		else
		{
			LogModule.ErrorLog("m_Data Is Null");
		}
	}

	/// <summary>
	/// Runs once the tip UI has opened, so its subscriber receives the stored row, fired with false
	/// as the second argument.
	/// </summary>
	private void OpenUIOnCall_TipFuncPer(bool bSync, object[] vParams)
	{
		CEventManager.Instance.FireEvent<FB_FunctionPrepare, bool>(EEventType.Event_InitFuncPerTip, m_Data, false);
	}

	private GameObject m_FuncPerRoot;
	private UISprite m_FuncIcon;
	private UILabel m_FuncName;
	private UILabel m_OpenLimit;
	private GameObject m_Effect;
	private FB_FunctionPrepare m_Data;
	private Vector3 m_Close;
	private bool m_bIsShow;
	private AttributeList vScripy;
	private string Ji;
	private string JiKaiQi;
}
