/*
 * Shows the new-function reveal panel: a model, a name and a description, and for some entries a
 * stat block with a combat-power count-up. The panel closes itself after a ten-second countdown,
 * or earlier through the close button. Awake reads the attribute-list slots, spawns the effect
 * prefab and creates a frame update timer; OnEnable registers two init events, one for a function
 * row and one for a star soul unit. For function row 1 the tweens start after one second, and when
 * the right tween finishes, RightTweenOver passes shake row 60001 to BeginShakeCamera, which
 * stores the shake state. OnClickClose closes the panel, then either reopens the function button
 * UI with the row or resumes main-mission path search.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class ShowFunctionUI: ComponentBase
{
	private UIModel NewModel;
	private GameObject GetEffectPrefab;
	private Transform GetEffectParent;
	private UILabel GetNewName;
	private UILabel GetNewDesc;
	private UILabel m_TimeLabel;
	private GameObject EffectPoint;
	private AttributeList m_attrlist;
	private FB_FunctionBase vData;
	private Animation WingAnim;
	private bool isClick = false;
	/// <summary>
	/// Idle clip looped on the wing model for function row 10.
	/// </summary>
	private string WingIdleClipName = "ui_show_01";
	private Transform m_AttrRoot;
	private UILabel[] m_AttrName;
	private UILabel[] m_AttrNum;
	private TweenPosition m_leftPos1;
	private TweenPosition m_leftPos2;
	private TweenPosition m_rightPos;
	
	private TweenAlpha m_leftAlpha1;
	private TweenAlpha m_leftAlpha2;
	private TweenAlpha m_rightAlpha;
	private CombatPowerShow m_combatShow;
	/// <summary>
	/// Combat power of the shown star soul's first row; counted up from 0 when the tweens start.
	/// </summary>
	private float m_Combat = 0f;
	
	/// <summary>
	/// Id of the shake row behind the current shake; -1 when none was given.
	/// </summary>
	private int m_nIdShake = -1;
	public float m_fShakeIntervalConfig = 0.02f;
	public float m_fShakePowerConfig = 0.3f;
	public CameraLogic.CameraShakeMode m_eShakeModeConfig = CameraLogic.CameraShakeMode.vertical;
	public float m_fRateConfig = 0.2f;
	/// <summary>
	/// Reduce factor stored from the shake row.
	/// </summary>
	private float m_fRate = 0.3f;	

	/// <summary>
	/// Set while a shake is pending; while it is set, a new shake weaker than the stored intensity
	/// is ignored.
	/// </summary>
	public bool isShakeCamera = false;
	private int m_nShakeCount = 0;
	private int m_nLeftCount = 0;
	private float m_fShakeStartTime = 0f;
	private float m_fShakeInterval = 0f;
	/// <summary>
	/// Interval times count, so the defaults give 0.02 s × 3 = 0.06 s.
	/// </summary>
	private float m_fShakTotolTime = 0;
	private float m_fShakPerStartTime = 0f;
	private float m_fShakeIntensity = 0;
	private CameraLogic.CameraShakeMode m_eShakeMode = new CameraLogic.CameraShakeMode();
	private Vector2 m_ShakeStartPos;
	private Vector2 m_ShakeNextPos;
	private bool m_bShakeUpLeft = false;
	public int m_nShakeCountConfig = 3;
    public float m_fDelayConfig = 0f;

    public override void Awake()
	{
		InitBing();
		// The prefab is instantiated as a child of the slot-2 transform.
		GameObject.Instantiate(GetEffectPrefab,GetEffectParent);
        OnEnable();
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	void InitBing()
	{
		m_attrlist = GetAttrList();
		// Slot order: 0 model, 1 effect prefab, 2 effect parent, 3 name, 4 description, 5
		// countdown label, 6 attribute root, 7 to 9 tweened blocks, 10 combat power; button 0
		// closes the panel.
		NewModel = CheckAndAddComp<UIModel>(m_attrlist.m_lstGameObj[0],true);
		GetEffectPrefab = m_attrlist.m_lstGameObj[1];
		GetEffectParent = m_attrlist.m_lstGameObj[2].transform;
		GetNewName = m_attrlist.m_lstGameObj[3].GetComponent<UILabel>();
		GetNewDesc = m_attrlist.m_lstGameObj[4].GetComponent<UILabel>();
		m_TimeLabel = m_attrlist.m_lstGameObj[5].GetComponent<UILabel>();
		m_AttrRoot = m_attrlist.m_lstGameObj[6].transform;
		m_leftPos1 = m_attrlist.m_lstGameObj[7].GetComponent<TweenPosition>();
		m_leftAlpha1 = m_attrlist.m_lstGameObj[7].GetComponent<TweenAlpha>();
		m_leftPos2 = m_attrlist.m_lstGameObj[8].GetComponent<TweenPosition>();
		m_leftAlpha2 = m_attrlist.m_lstGameObj[8].GetComponent<TweenAlpha>();
		m_rightPos = m_attrlist.m_lstGameObj[9].GetComponent<TweenPosition>();
		m_rightAlpha = m_attrlist.m_lstGameObj[9].GetComponent<TweenAlpha>();
		// Only the right block's position tween triggers the camera shake when it finishes.
		m_rightPos.SetOnFinished(RightTweenOver);
		m_combatShow = CheckAndAddComp<CombatPowerShow>(m_attrlist.m_lstGameObj[10],true);
		InitAttrRoot();
		m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
	}

	void InitAttrRoot()
	{
		m_AttrRoot.gameObject.SetActive(false);
		// Each child of the attribute root is a name label whose first child is its value label.
		// The arrays are sized to the child count, and the root stays hidden until stats are
		// shown.
		m_AttrName = new UILabel[m_AttrRoot.childCount];
		m_AttrNum = new UILabel[m_AttrRoot.childCount];
		for (int i = 0; i < m_AttrRoot.childCount; i++)
		{
			UILabel unm = m_AttrRoot.GetChild(i).GetComponent<UILabel>();
			m_AttrName[i] = unm;
			UILabel attr = m_AttrRoot.GetChild(i).GetChild(0).GetComponent<UILabel>();
			m_AttrNum[i] = attr;
		}
	}

	public override void OnEnable()
	{
		// Opening the panel clears tip panels and stops auto-search before it listens for the init
		// events.
		UIManager.CloseAllTipUI();
        GameManager.gameManager.AutoSearch.Stop();
        CEventManager.Instance.RegisterEvent<FB_FunctionBase>(EEventType.Event_ShowFunctionInit, Init);
        CEventManager.Instance.RegisterEvent<FB_FunctionBase,int>(EEventType.Event_ShowFunctionInitStarSoul, InitSpecialStarSoul);
    }

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<FB_FunctionBase>(EEventType.Event_ShowFunctionInit, Init);
		CEventManager.Instance.UnRegisterEvent<FB_FunctionBase,int>(EEventType.Event_ShowFunctionInitStarSoul, InitSpecialStarSoul);
	}

	void InitSpecialStarSoul(FB_FunctionBase vTab,int nStarSoulId)
	{
		vData = vTab;
		// The lookups chain from star soul unit to char soul to char model. Any missing row leaves
		// the panel unfilled and starts no countdown.
		FB_StarSoulUnitBase starSoul = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nStarSoulId);
		if (starSoul == null)
			return;
		FB_CharSoul gfx_charsoul = FB_CharSoulProvider.Instance.GetDataById(starSoul.CharSoulId);
		if (gfx_charsoul == null)
			return;
		FB_CharModel gfx_charmodel = FB_CharModelProvider.Instance.GetDataById(gfx_charsoul.CharModelId);
		if (gfx_charmodel == null)
			return;
		NewModel.ShowUIModel(gfx_charmodel.ResPath, gfx_charsoul.UIModel, -1, true);
		UIManager.SetLabel(GetNewName, starSoul.Name);
		UIManager.SetLabel(GetNewDesc, StrDictionary.GetClientDictionaryString(starSoul.UnlockDescStrId));

		InitStarSoulAttr(nStarSoulId);

		AddAndProcessCoroutine(AutoClickAfterWait(10));
	}

	void InitStarSoulAttr(int StarSoulId)
	{
		m_AttrRoot.gameObject.SetActive(true);
		// Reads row StarSoulId*100+1, so star soul 3 reads row 301.
		FB_StarSoulUnitLevel tab = FB_StarSoulUnitLevelProvider.Instance.GetDataById(StarSoulId*100+1);
		if (tab != null)
		{
			// One label pair is filled per attribute value; the row must not hold more values than
			// there are label children.
			for (int i = 0; i < tab.AttrValueListLength; i++)
			{
				string name = UIManager.GetAttrNameById(tab.GetAttrIdList(i));
				UIManager.SetLabel(m_AttrName[i], name);
				UITool.AdjustLabelXSpace(m_AttrName[i], "：");
				UIManager.SetLabel(m_AttrNum[i], tab.GetAttrValueList(i).ToString());
			}

			// Unused pairs are hidden; hiding a name label also hides its value child.
			for (int i = tab.AttrValueListLength; i < m_AttrName.Length; i++)
			{
				m_AttrName[i].gameObject.SetActive(false);
			}

			m_Combat = tab.CombatPower;
		}
	}

	void Init(FB_FunctionBase vTab)
	{
		vData = vTab;
		FB_CharModel gfx_charmodel = FB_CharModelProvider.Instance.GetDataById(vTab.UIModelID);
		if (gfx_charmodel == null)
			return;
		// The model row id is passed here, whereas the star-soul path passes the char soul's
		// UIModel.
		NewModel.ShowUIModel(gfx_charmodel.ResPath, vTab.UIModelID, -1, true);
		UIManager.SetLabel(GetNewName, vTab.SpriteName);
		UIManager.SetLabel(GetNewDesc, StrDictionary.GetClientDictionaryString(vTab.StrId));

		AddAndProcessCoroutine(AutoClickAfterWait(10));

		// Function row 1 shows star soul 1's stats and plays the tweens.
		if (vTab.ID == 1)
		{
			InitStarSoulAttr(1);
			AddAndProcessCoroutine(StartTween());
		}
	}

	private IEnumerator StartTween()
	{
		// One second after init, the three blocks fade and slide in together. Combat power then
		// counts from 0 to m_Combat, cast to long, which drops any fraction.
		yield return new WaitForSeconds(1);
		m_leftAlpha1.PlayForward();
		m_leftAlpha2.PlayForward();
		m_leftPos1.PlayForward();
		m_leftPos2.PlayForward();
		
		m_rightAlpha.PlayForward();
		m_rightPos.PlayForward();
		
		m_combatShow.ShowCombatPowerAnimation(0, (long)m_Combat);
	}

	public void BeginShakeCamera(int nCount, float fShakeInterval, float fPower, CameraLogic.CameraShakeMode eMode, float fRate, float fDelay,int nIdShake = -1)
	{
		// The shake is skipped when the shake setting is 1 or above, while fitting, or when fewer
		// than one shake is asked for.
		if (GfxPlayerPrefsData.CombatShakeCamera >= 1)
		{
			return;
		}
		
		if (GfxLogicBrige.Instance.IsFitting)
		{
			return;
		}

		if (nCount < 1)
			return;

		// A pending shake is only replaced by one at least as strong.
		if (isShakeCamera && fPower < m_fShakeIntensity)
			return;

		m_fRate = fRate;
		isShakeCamera = true;
		m_nShakeCount = nCount;
		m_nLeftCount = nCount;
		m_fShakTotolTime = fShakeInterval * nCount;
		m_fShakeInterval = fShakeInterval;
		m_fShakeIntensity = fPower;
		m_eShakeMode = eMode;
		m_nIdShake = nIdShake;
		// The delay pushes the start time back. The step start is half an interval earlier, so
		// delay 0 with interval 0.02 puts it 0.01 s before now.
		m_fShakeStartTime = Time.time + fDelay;
		m_fShakPerStartTime = Time.time + fDelay - fShakeInterval * 0.5f;
		m_bShakeUpLeft = true;
		
		// Horizontal goes from -power to +power on x, and vertical from +power to -power on y.
		// Random picks 0 or power for each axis of both points, so either point can be zero.
		switch (eMode)
		{
			case CameraLogic.CameraShakeMode.Horizontal:
				m_ShakeStartPos = new Vector2(-1 * fPower, 0);
				m_ShakeNextPos = new Vector2(fPower, 0);
				break;
			case CameraLogic.CameraShakeMode.vertical:
				m_ShakeStartPos = new Vector2(0, fPower);
				m_ShakeNextPos = new Vector2(0, -1 * fPower);
				break;
			case CameraLogic.CameraShakeMode.Random:
				m_ShakeStartPos = new Vector2(UnityEngine.Random.Range(-1f, 1f)>0? 1 :0, UnityEngine.Random.Range(-1f,1f)>0? 1:0) * fPower;
				m_ShakeNextPos = new Vector2(UnityEngine.Random.Range(-1f, 1f)>0? 1 :0, UnityEngine.Random.Range(-1f,1f)>0? 1:0) * fPower;
				break;
			default:
				break;
		}
	}


	void RightTweenOver()
	{
		// The flag is set before BeginShakeCamera, so that call compares the new power with the
		// stored intensity.
		isShakeCamera = true;
		var tab = FB_ShakeCameraProvider.Instance.GetDataById(60001);
		if (tab != null)
		{
			BeginShakeCamera(tab.ShakeCount,tab.ShakeInterval,tab.ShakePower,(CameraLogic.CameraShakeMode)tab.ShakeMode,tab.ReduceFactor,tab.Delay, 60001);
		}
	}
	
	private IEnumerator AutoClickAfterWait(int WaitTime)
	{
		// Shows WaitTime, then one less each second: 10 counts down to 0 over ten seconds, and
		// then the panel closes.
		m_TimeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11173, WaitTime);
		int LeftTime = WaitTime;

		for (int i = 0;i < WaitTime;i++)
		{
			yield return new WaitForSeconds(1f);
			LeftTime--;
			m_TimeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11173, LeftTime);
		}
		OnClickClose();
	}

	public override void Update()
	{
		// Only function row 10 loops the wing idle animation.
		if (vData != null && vData.ID == 10)
		{
			PlayWingAnim();
		}
	}

	void PlayWingAnim()
	{
		// Once the model has loaded, the Animation is found under its first child and cached; the
		// clip restarts whenever it stops.
		if (WingAnim == null && NewModel.transform.childCount > 0)
		{
			Transform WingTran = NewModel.transform.GetChild(0);
			WingAnim = WingTran.GetComponentInChildren<Animation>();
		}
		if (WingAnim != null && !WingAnim.isPlaying)
		{
			WingAnim.Play(WingIdleClipName);
		}
	}

	public void OnClickClose()
	{
		UIManager.CloseUI(UINameConst.ShowFunctionUI);
		// Rows flagged IsShowTips reopen the function button UI and send the row once it is shown;
		// other rows resume main-mission path search.
		if (vData.IsShowTips)
		{
			UIManager.ShowUI(UINameConst.MainFuncButton,(bSync, vParams) => {
				//关上前保存数据，因为某些条件打开上需要通过此数据
				CEventManager.Instance.FireEvent<FB_FunctionBase>(EEventType.Event_OpenFuncInit, vData);
			});
		}
		else
		{
			GameManager.gameManager.MissionManager.OnMainMissionPathSearch(false);
		}
	}
}
