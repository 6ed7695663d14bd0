/*
 * Drives the in-flight HUD for the main player: the speed-up toggle, the land buttons, the
 * hold-to-climb and hold-to-descend buttons, and a wing power bar. Awake binds widgets by list
 * index, wires clicks and presses, and creates a per-frame update timer. OnEnable subscribes to
 * the show-sky, speed-up and close-slider events and resets the layout. Press handlers only set
 * isUpPressing or isDownPressing and the highlight sprites. Update then calls FlyUpDown each frame
 * while a flag is set, and refreshes the power bar.
 */
using System;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class FlyRootLogic : ComponentBase
{
	public override void Awake()
	{
		InitAttr();
		// Both speed buttons share one handler, which flips the player's speed-up state.
		// UpdateSpeedUp keeps only one of the two buttons visible.
		EventDelegate.Add(speedUpButton.onClick, OnFlySpeedupClick);
		EventDelegate.Add(speedDownButton.onClick, OnFlySpeedupClick);
		EventDelegate.Add(landButton.onClick, OnFlyClick);
		EventDelegate.Add(landDownButton.onClick, OnFlyDownClick);
		UIEventListener.Get(upButton.gameObject).onPress += OnPress;
		UIEventListener.Get(downButton.gameObject).onPress += OnPress;
		ProgresSlider.gameObject.SetActive(false);
		OnEnable();
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	private void InitAttr()
	{
		DICTSTR_CANNOT_FLY_INCOMBAT = "#{11203}";
		DICTSTR_CANNOT_LAND = "#{11204}";
		DICTSTR_CANNOT_FLY_INSCENE = "#{11206}";
		BLUR_SPEED = 10f;
		AttributeList attributeList = GetAttrList();
		System.Collections.Generic.List<UIButton> lstUIButton = attributeList.m_lstUIButton;
		land = attributeList.m_lstGameObj[0].transform;
		speedUpButton = lstUIButton[0];
		speedDownButton = lstUIButton[1];
		landButton = lstUIButton[2];
		// Index 5 is landDownButton, while 3 and 4 are the up and down buttons; the indexes follow
		// the attribute list, not the field order.
		landDownButton = lstUIButton[5];
		upButton = lstUIButton[3];
		downButton = lstUIButton[4];
		ProgresSlider = attributeList.m_lstGameObj[1].GetComponent<UISlider>();
		pointLabel = attributeList.m_lstLabel[0];
		System.Collections.Generic.List<UISprite> lstSprite = attributeList.m_lstSprite;
		bodySprite = lstSprite[0];
		trailSprite = lstSprite[1];
		m_BodySpriteLow = lstSprite[2];
		m_TrailSpriteLow = lstSprite[3];
		m_UpSprite = lstSprite[4];
		m_DownSprite = lstSprite[5];
		m_SpeedupDescSprite = lstSprite[6];
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_FlyShowSkyUI, ShowSkyUI);
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateFlySpeedup, UpdateSpeedUp);
		CEventManager.Instance.RegisterEvent(EEventType.Event_CloseProgresSlider, CloseProgresSlider);
		ShowSkyUI();
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_FlyShowSkyUI, ShowSkyUI);
		CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateFlySpeedup, UpdateSpeedUp);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseProgresSlider, CloseProgresSlider);
	}

	public override void OnDestroy()
	{
		OnDisable();
	}

	/// <summary>
	/// Resets to the airborne layout: land shown and land-down hidden. The take-off and skill UIs
	/// close by event, the speed buttons sync with the player, and any held press is dropped.
	/// </summary>
	private void ShowSkyUI()
	{
		landButton.gameObject.SetActive(true);
		landDownButton.gameObject.SetActive(false);
		CEventManager.Instance.FireEvent(EEventType.Event_CloseFlyTakeOff);
		CEventManager.Instance.FireEvent(EEventType.Event_CloseSkillRoot);
		UpdateSpeedUp(Singleton<ObjManager>.GetInstance().MainPlayer.IsSpeedup);
        ClearPress();
	}

	private void OnFlySpeedupClick()
	{
		// Outside the editor, speed-up toggles only while the player is moving in flight. The same
		// flying, operate, team-ship and bind guards then apply.
		if (!EnvUtils.IsUnity_Editor())
		{
			if (!Singleton<ObjManager>.GetInstance().MainPlayer.IsFlyMoving)
			{
				return;
			}
		}
		Games.LogicObj.Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		if (!mainPlayer.IsFlying)
		{
			return;
		}
		if (!mainPlayer.IsCanFlyOperate)
		{
			return;
		}
		if (mainPlayer.IsInTeamShipCanNotMove())
		{
			return;
		}
		if (mainPlayer.IsInBind)
		{
			return;
		}
		Singleton<ObjManager>.GetInstance().MainPlayer.SetSpeedUp(!Singleton<ObjManager>.GetInstance().MainPlayer.IsSpeedup);
    }

	/// <summary>
	/// Speed-up on swaps to the slow-down button and shows the description sprite. Off reverses
	/// that and stops the sound of animation entry 216, if that entry exists.
	/// </summary>
	public void UpdateSpeedUp(bool isSpeedUp)
	{
		if (isSpeedUp)
		{
			speedUpButton.gameObject.SetActive(false);
			speedDownButton.gameObject.SetActive(true);
			m_SpeedupDescSprite.gameObject.SetActive(true);
		}
		else
		{
			speedUpButton.gameObject.SetActive(true);
			speedDownButton.gameObject.SetActive(false);
			m_SpeedupDescSprite.gameObject.SetActive(false);
			FB_Animation datById = FB_AnimationProvider.Instance.GetDataById(216);
			if (datById != null)
			{
				GameManager.gameManager.SoundManager.StopSoundEffect(datById.SoundID);
			}
		}
	}

	private void OnFlyClick()
	{
		Games.LogicObj.Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		// Landing is considered only from the idle or moving fly states. When the player cannot
		// land, tip 11204 is shown instead.
		if (mainPlayer.CurFlyState != GameDefine_Globe.FLY_STATE.STATE_IDLE)
		{
			if (mainPlayer.CurFlyState != GameDefine_Globe.FLY_STATE.STATE_MOVE)
			{
				return;
			}
		}
		if (mainPlayer.IsCanLand)
		{
			// After this swap, the next tap goes to OnFlyDownClick, which calls
			// ChangeFlyModelClick without the state checks above.
			landButton.gameObject.SetActive(false);
			landDownButton.gameObject.SetActive(true);
			mainPlayer.ChangeFlyModelClick();
			return;
		}
		MessageTipManager.ShowTips(11204, Array.Empty<object>());
	}

	private void OnFlyDownClick()
	{
		Games.LogicObj.Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		mainPlayer.ChangeFlyModelClick();
	}

	private void ClearPress()
	{
		if (m_UpSprite)
		{
			isUpPressing = false;
			m_UpSprite.gameObject.SetActive(false);
		}
		if (m_DownSprite)
		{
			isDownPressing = false;
			m_DownSprite.gameObject.SetActive(false);
		}
	}

	private void OnPress(GameObject go, bool flag)
	{
		Games.LogicObj.Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
		// A release always clears its button's flag and highlight before the guards, so a hold
		// ends even if flying stopped meanwhile. Any go that is not the up button is treated as
		// the down button.
		if (!flag)
		{
			if (go.Equals(upButton.gameObject))
			{
				isUpPressing = false;
				m_UpSprite.gameObject.SetActive(false);
			}
			else
			{
				isDownPressing = false;
				m_DownSprite.gameObject.SetActive(false);
			}
		}
		if (!mainPlayer.IsFlying)
		{
			return;
		}
		if (!mainPlayer.IsCanFlyOperate)
		{
			return;
		}
		if (mainPlayer.IsInTeamShipCanNotMove())
		{
			return;
		}
		if (mainPlayer.IsInBind)
		{
			return;
		}
		if (go.Equals(upButton.gameObject))
		{
			isUpPressing = flag;
			m_UpSprite.gameObject.SetActive(flag);
		}
		else
		{
			isDownPressing = flag;
			m_DownSprite.gameObject.SetActive(flag);
		}
		// On release, vertical motion is stopped explicitly, because UpdatePressUpDown only drives
		// motion while a flag is set.
		if (!flag)
		{
			mainPlayer.StopFlyUpDown();
		}
	}

	public override void Update()
	{
		UpdatePressUpDown();
		// In running scene 100 the root is closed by event whenever its local x is not exactly
		// 400.
		if (GameManager.gameManager.RunningScene == 100 && transform.localPosition.x != 400f)
		{
            CEventManager.Instance.FireEvent(EEventType.Event_CloseFlyRoot);
        }
        UpdateProgressBar();
	}

	private void UpdatePressUpDown()
	{
		// Up wins when both flags are set. FlyUpDown is called on every frame of the hold.
		if (isUpPressing)
		{
			Singleton<ObjManager>.GetInstance().MainPlayer.FlyUpDown(true);
			return;
		}
		if (isDownPressing)
		{
			Singleton<ObjManager>.GetInstance().MainPlayer.FlyUpDown(false);
		}
	}

	private void UpdateProgressBar()
	{
		Games.LogicObj.Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		float maxWingPower = mainPlayer.MaxWingPower;
		float curWingPower = mainPlayer.CurWingPower;
		// When the player is not flying or not allowed to operate, the bar is hidden and the
		// update is skipped.
		if (!mainPlayer.IsFlying || !mainPlayer.IsCanFlyOperate)
		{
			if (ProgresSlider.gameObject.activeSelf)
			{
				ProgresSlider.gameObject.SetActive(false);
			}
			return;
		}
        // The bar updates only when the ratio changes. For example, 45 of 150 power sets the
        // slider to 0.3 and the label to Ceiling(45) = 45; any power below 0.3 shows 0.
        if (m_CachedProgressValue != curWingPower / maxWingPower)
		{
			m_CachedProgressValue = curWingPower / maxWingPower;
			ProgresSlider.value = curWingPower / maxWingPower;
			if (curWingPower < 0.3)
			{
				pointLabel.text = "0";
			}
			else
			{
				pointLabel.text = Math.Ceiling(curWingPower).ToString();
			}
			// A full bar hides itself. A partial bar reappears only while the main UI is not
			// flagged closed.
			if (ProgresSlider.value >= 1f)
			{
				ProgresSlider.gameObject.SetActive(false);
			}
			else if (!ProgresSlider.gameObject.activeSelf && !NewMianUIControlLogic.Instance.m_bIsClose)
			{
				ProgresSlider.gameObject.SetActive(true);
			}
			SetPowerColor();
		}
	}

	private void CloseProgresSlider()
	{
		if (ProgresSlider.gameObject.activeSelf)
		{
			ProgresSlider.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Swaps between the normal and low sprites when the ratio crosses 0.2, and repoints the slider
	/// foreground to the visible sprite. m_bPowerIsLow makes each swap happen once: 25 of 150
	/// (0.167) switches to low, and 30 of 150 (exactly 0.2) switches back.
	/// </summary>
	private void SetPowerColor()
	{
		float curWingPower = Singleton<ObjManager>.GetInstance().MainPlayer.CurWingPower;
		float maxWingPower = Singleton<ObjManager>.GetInstance().MainPlayer.MaxWingPower;
		if (curWingPower / maxWingPower < 0.2f && !m_bPowerIsLow)
		{
			bodySprite.gameObject.SetActive(false);
			trailSprite.gameObject.SetActive(false);
			m_BodySpriteLow.gameObject.SetActive(true);
			m_TrailSpriteLow.gameObject.SetActive(true);
			ProgresSlider.foregroundWidget = m_BodySpriteLow;
			m_bPowerIsLow = true;
		}
		if (curWingPower / maxWingPower >= 0.2f && m_bPowerIsLow)
		{
			bodySprite.gameObject.SetActive(true);
			trailSprite.gameObject.SetActive(true);
			m_BodySpriteLow.gameObject.SetActive(false);
			m_TrailSpriteLow.gameObject.SetActive(false);
			ProgresSlider.foregroundWidget = bodySprite;
			m_bPowerIsLow = false;
		}
	}

	private UnityEngine.Transform land;
	private UIButton speedUpButton;
	private UIButton speedDownButton;
	private UIButton landButton;
	private UIButton landDownButton;
	private UIButton upButton;
	private UIButton downButton;
	private UISlider ProgresSlider;
	private UILabel pointLabel;
	private UISprite headSprite;
	private UISprite bodySprite;
	private UISprite trailSprite;
	private UISprite m_BodySpriteLow;
	private UISprite m_TrailSpriteLow;
	private UISprite m_UpSprite;
	private UISprite m_DownSprite;
	private UISprite m_SpeedupDescSprite;
	private string DICTSTR_CANNOT_FLY_INCOMBAT;
	private string DICTSTR_CANNOT_LAND;
	private string DICTSTR_CANNOT_FLY_INSCENE;
	private bool isSelect;
	private bool isUpPressing;
	private bool isDownPressing;
	private float m_CachedProgressValue;
	private float BLUR_SPEED;
	private bool m_bPowerIsLow;
}
