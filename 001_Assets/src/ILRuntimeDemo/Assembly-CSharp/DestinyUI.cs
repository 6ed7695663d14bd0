/*
 * Runs a pop-up panel with four tabbed sub-pages drawn over a 3D model scene that the destiny
 * manager loads and tears down. GetTabBtns wires widgets from the attribute list, hides other UI
 * through events and starts the scene load; LoadFinish then picks the first page from the static
 * jumpId and resets it. SwitchPage is the single place where the other three sub-page components
 * and scene objects are turned off and the camera is moved to the new target. The shared field
 * m_lastClickPoint remembers the last camera target and decides how the next move happens.
 * timeMark limits camera re-snapping to once per second. Every event registered in RegisterEvent
 * is removed in UnRegisterEvent, which OnDestroy calls before it destroys the scene.
 */
using System;
using UnityEngine;
using Shark;

[NoToLua]
public class DestinyUI : PopUIControl
{
	protected override int SubPanelBaseId
	{
		get
		{
			return 1000;
		}
	}

	/// <summary>
	/// Widget slots are read by position, so the attribute list's order must match these indexes.
	/// Buttons 0 to 5 are close, natal chart, blood, help, galaxy and spirit. Game object 2 is both
	/// the effect root and the source of tp1, and object 6 is not read.
	/// </summary>
	protected override void GetTabBtns()
	{
		CEventManager.Instance.FireEvent(EEventType.Event_CloseBigSkilEffect, null);
		this.MainPanel = base.transform.Find("Panel");
		this.RightTabButtons = base.transform.Find("Right/RightTabs");
		AttributeList attrList = this.GetAttrList();
		this.tabObj = attrList.m_lstGameObj[0];
		this.closeObj = attrList.m_lstGameObj[1];
		this.effectRoot = attrList.m_lstGameObj[2];
		this.m_SprLock = attrList.m_lstSprite[0];
		this.m_SpiritSprLock = attrList.m_lstSprite[1];
		this.tp1 = attrList.m_lstGameObj[2].GetComponent<TweenPosition>();
		this.tp2 = attrList.m_lstGameObj[3].GetComponent<TweenPosition>();
		this.tp3 = attrList.m_lstGameObj[4].GetComponent<TweenPosition>();
		this.tp4 = attrList.m_lstGameObj[5].GetComponent<TweenPosition>();
		this.tp6 = attrList.m_lstGameObj[7].GetComponent<TweenPosition>();
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickClose)));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickNatalChart)));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickBlood)));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ClickHelp)));
		attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickGalaxy)));
		attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickSpirit)));
		GameManager.gameManager.SoundManager.PlaySoundEffect(23026, 1f);
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, false, null);
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_DestinyHideOtherUI, true, null);
		CEventManager.Instance.FireEvent(EEventType.Event_CloseHpEffect, null);
		// effectName is passed both as the effect path and as the key argument.
		EffectManager.Instance.CreateEffect(this.effectName, this.effectRoot, 0, this.effectName, -1, null, false);
		// Page selection is deferred to LoadFinish, which runs as the load callback, so no page is
		// switched before the model scene exists.
		GameManager.gameManager.TheDestinyManager.LoadModelScene(new Action(this.LoadFinish));
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowArtifactUIEffect, false, null);
		// Starting timeMark at now means a tab click within the first second switches the page
		// without calling SetCameraPos.
		this.timeMark = Time.time;
		// Each of the three enter animations checks its own open and unlocking state. Any one of
		// them can play the same five tweens, and replaying PlayForward on a tween that has
		// already run is harmless here.
		this.PlayEnterAni();
		this.PlayGalaxyEnterAni();
		this.PlaySpiritEnterAni();
	}

	/// <summary>
	/// Two events, UpdateRedPoint and InitRedPointFunc, both rebuild the red-point predicates.
	/// Removal in UnRegisterEvent works because delegates built from the same target and method
	/// compare equal.
	/// </summary>
	protected override void RegisterEvent()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyBloodRedPoint, new Action(this.UpdateBloodRedPoint));
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyNatalChartRedPoint, new Action(this.UpdateNatalChartRedPoint));
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_DestinyHideTab, new Action<bool>(this.SetTabState));
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyStoryEnd, new Action(this.PlayEnterAni));
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyGalaxyStoryEnd, new Action(this.PlayGalaxyStoryEnd));
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyGalaxyUnlock, new Action(this.PlayGalaxyEnterAni));
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyUpdateRedPoint, new Action(this.InitRedPointFunc));
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyInitRedPointFunc, new Action(this.InitRedPointFunc));
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyNatalUnLock, new Action(this.SetLockState));
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinySpiritUnlock, new Action(this.PlaySpiritEnterAni));
		CEventManager.Instance.RegisterEvent(EEventType.Event_DestinySpiritStoryEnd, new Action(this.PlaySpiritStoryEnd));
	}

	protected override void UnRegisterEvent()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyBloodRedPoint, new Action(this.UpdateBloodRedPoint));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyNatalChartRedPoint, new Action(this.UpdateNatalChartRedPoint));
		CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_DestinyHideTab, new Action<bool>(this.SetTabState));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyStoryEnd, new Action(this.PlayEnterAni));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyGalaxyStoryEnd, new Action(this.PlayGalaxyStoryEnd));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyGalaxyUnlock, new Action(this.PlayGalaxyEnterAni));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyUpdateRedPoint, new Action(this.InitRedPointFunc));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyInitRedPointFunc, new Action(this.InitRedPointFunc));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyNatalUnLock, new Action(this.SetLockState));
		// Resets the progress bar alpha to 1. Because OnDestroy calls this method, that reset
		// happens on every teardown.
		CEventManager.Instance.FireEvent<float>(EEventType.Event_SetProgressBarAlpha, 1f, null);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinySpiritUnlock, new Action(this.PlaySpiritEnterAni));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinySpiritStoryEnd, new Action(this.PlaySpiritStoryEnd));
	}

	/// <summary>
	/// Page indexes 1 to 4 match the eDestinyPageType values that SwitchPage passes to SetPanel. A
	/// null page or any other index does nothing. Each case adds the sub-page component if it is
	/// missing, registers it with the base list and calls OnEnable directly.
	/// </summary>
	protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
	{
		if (page == null)
		{
			return;
		}
		switch (nIndex)
		{
		case 1:
			this.natalChart = base.CheckAndAddComp<DestinyUI_NatalChart>(go, true, null);
			page.InitControl(go);
			base.AddCompentList(this.natalChart);
			this.natalChart.OnEnable();
			break;
		case 2:
			this.blood = base.CheckAndAddComp<DestinyUI_Blood>(go, true, null);
			page.InitControl(go);
			base.AddCompentList(this.blood);
			this.blood.OnEnable();
			break;
		case 3:
			this.m_DestinyUI_Galaxy = base.CheckAndAddComp<DestinyUI_Galaxy>(go, true, null);
			page.InitControl(go);
			base.AddCompentList(this.m_DestinyUI_Galaxy);
			this.m_DestinyUI_Galaxy.OnEnable();
			break;
		case 4:
			this.m_DestinyUI_Spirit = base.CheckAndAddComp<DestinyUI_Spirit>(go, true, null);
			page.InitControl(go);
			base.AddCompentList(this.m_DestinyUI_Spirit);
			this.m_DestinyUI_Spirit.OnEnable();
			break;
		}
	}

	/// <summary>
	/// jumpId chooses both a camera position and the starting page. For example, 2 sets camera
	/// point 10003 and opens Blood, while 0 opens MingPan without moving the camera. An unknown
	/// value matches no case, but it is still reset to 0, so the next open defaults to MingPan.
	/// </summary>
	private void LoadFinish()
	{
		switch (DestinyUI.jumpId)
		{
		case 0:
			this.SwitchPage(DestinyUI.eDestinyPageType.MingPan);
			break;
		case 1:
			GameManager.gameManager.TheDestinyManager.SetCameraPos(10001, 2);
			this.SwitchPage(DestinyUI.eDestinyPageType.MingPan);
			break;
		case 2:
			GameManager.gameManager.TheDestinyManager.SetCameraPos(10003, 2);
			this.SwitchPage(DestinyUI.eDestinyPageType.Blood);
			break;
		case 3:
			GameManager.gameManager.TheDestinyManager.SetCameraPos(10001, 2);
			this.SwitchPage(DestinyUI.eDestinyPageType.Galaxy);
			break;
		case 4:
			GameManager.gameManager.TheDestinyManager.SetCameraPos(10007, 2);
			this.SwitchPage(DestinyUI.eDestinyPageType.YuanShen);
			break;
		}
		DestinyUI.jumpId = 0;
		// Refreshes the galaxy and spirit lock sprites once the scene and first page are ready.
		this.SetLockState();
	}

	/// <summary>
	/// The click sound plays even when a running unlock blocks the switch.
	/// </summary>
	private void OnClickNatalChart()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(23039, 1f);
		if (GameManager.gameManager.TheDestinyManager.Unlocking)
		{
			return;
		}
		// Camera snap throttle: with timeMark at 10.0, a click at 10.5 skips the snap but still
		// switches the page, and a click at 11.2 snaps to m_lastClickPoint and moves timeMark to
		// 11.2.
		if (Time.time - this.timeMark > 1f)
		{
			this.timeMark = Time.time;
			GameManager.gameManager.TheDestinyManager.SetCameraPos(this.m_lastClickPoint, 0);
		}
		this.SwitchPage(DestinyUI.eDestinyPageType.MingPan);
	}

	private void OnClickBlood()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(23039, 1f);
		if (GameManager.gameManager.TheDestinyManager.Unlocking)
		{
			return;
		}
		// The blood tab is gated by function-open bit 519. If the bit is clear, the locked-tip
		// text from function table row 519 is shown and no page or camera change happens.
		if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 519))
		{
			MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(FB_FunctionBaseProvider.Instance.GetDataById(519).LockedTipsID, new object[0]));
			return;
		}
		if (Time.time - this.timeMark > 1f)
		{
			this.timeMark = Time.time;
			GameManager.gameManager.TheDestinyManager.SetCameraPos(this.m_lastClickPoint, 0);
		}
		this.SwitchPage(DestinyUI.eDestinyPageType.Blood);
	}

	private void OnClickGalaxy()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(23039, 1f);
		// When the galaxy story must play, the camera goes to 10005 and the blood and natal-chart
		// views are hidden, but SwitchPage is not called. PlayGalaxyStoryEnd, bound to the galaxy
		// story-end event, is where the Galaxy page is switched to after that.
		if (GameManager.gameManager.TheDestinyManager.CheckGalaxyPlayMov())
		{
			if (Time.time - this.timeMark > 1f)
			{
				this.timeMark = Time.time;
				GameManager.gameManager.TheDestinyManager.SetCameraPos(10005, 0);
			}
			if (this.blood != null)
			{
				this.blood.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetBloodTaiZiObjActive(false);
			if (this.natalChart != null)
			{
				this.natalChart.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetNatalChartObjActive(false);
			return;
		}
		if (!GameManager.gameManager.TheDestinyManager.Unlocking && GameManager.gameManager.TheDestinyManager.IsOpenGalaxy(true))
		{
			if (Time.time - this.timeMark > 1f)
			{
				this.timeMark = Time.time;
				GameManager.gameManager.TheDestinyManager.SetCameraPos(this.m_lastClickPoint, 0);
			}
			this.SwitchPage(DestinyUI.eDestinyPageType.Galaxy);
		}
		// Runs after the normal branch whether or not the page was switched, but not after the
		// story branch, which returns early.
		GameManager.gameManager.TheDestinyManager.RemoveActiveEffect();
	}

	private void OnClickSpirit()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(23039, 1f);
		// Same flow as OnClickGalaxy, but it also hides the galaxy view, and PlaySpiritStoryEnd
		// finishes the switch. Unlike the galaxy handler, RemoveActiveEffect is not called.
		if (GameManager.gameManager.TheDestinyManager.CheckSpiritPlayMov())
		{
			if (Time.time - this.timeMark > 1f)
			{
				this.timeMark = Time.time;
				GameManager.gameManager.TheDestinyManager.SetCameraPos(10007, 0);
			}
			if (this.blood != null)
			{
				this.blood.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetBloodTaiZiObjActive(false);
			if (this.natalChart != null)
			{
				this.natalChart.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetNatalChartObjActive(false);
			if (this.m_DestinyUI_Galaxy != null)
			{
				this.m_DestinyUI_Galaxy.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetGalaxyObjActive(false);
			return;
		}
		if (!GameManager.gameManager.TheDestinyManager.Unlocking && GameManager.gameManager.TheDestinyManager.IsOpenSpirit(true))
		{
			if (Time.time - this.timeMark > 1f)
			{
				this.timeMark = Time.time;
				GameManager.gameManager.TheDestinyManager.SetCameraPos(this.m_lastClickPoint, 0);
			}
			this.SwitchPage(DestinyUI.eDestinyPageType.YuanShen);
		}
	}

	/// <summary>
	/// The enum value is passed straight to SetPanel as the page index. Each case turns off the
	/// other three sub-pages' components and scene objects, aims the camera at its own target id
	/// and records that id in m_lastClickPoint. Mode 7 with FreeExtraSupplement is used only when
	/// coming from one of the other two of 10001, 10005 and 10007. For example, Galaxy to MingPan
	/// uses ChangeTarget(10001, 7), while Blood (10003) or the initial 0 to MingPan uses mode 0.
	/// </summary>
	private void SwitchPage(DestinyUI.eDestinyPageType page)
	{
		this.SetPanel((int)page);
		switch (page)
		{
		case DestinyUI.eDestinyPageType.MingPan:
			if (this.blood != null)
			{
				this.blood.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetBloodTaiZiObjActive(false);
			if (this.m_DestinyUI_Galaxy != null)
			{
				this.m_DestinyUI_Galaxy.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetGalaxyObjActive(false);
			if (this.m_DestinyUI_Spirit != null)
			{
				this.m_DestinyUI_Spirit.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetSpiritObjActive(false);
			if (this.m_lastClickPoint == 10005 || this.m_lastClickPoint == 10007)
			{
				GameManager.gameManager.TheDestinyManager.ChangeState(DestinyCamera.CameraState.FreeExtraSupplement);
				GameManager.gameManager.TheDestinyManager.ChangeTarget(10001, 7, -1);
			}
			else
			{
				GameManager.gameManager.TheDestinyManager.ChangeTarget(10001, 0, -1);
			}
			GameManager.gameManager.TheDestinyManager.SetNatalChartObjActive(true);
			this.m_lastClickPoint = 10001;
			CEventManager.Instance.FireEvent(EEventType.Event_DestinyTemperRedPoint, null);
			break;
		case DestinyUI.eDestinyPageType.Blood:
			if (this.natalChart != null)
			{
				this.natalChart.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetNatalChartObjActive(false);
			if (this.m_DestinyUI_Galaxy != null)
			{
				this.m_DestinyUI_Galaxy.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetGalaxyObjActive(false);
			if (this.m_DestinyUI_Spirit != null)
			{
				this.m_DestinyUI_Spirit.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetSpiritObjActive(false);
			// The Blood target is always approached with mode 0, whichever page was last shown.
			GameManager.gameManager.TheDestinyManager.ChangeTarget(10003, 0, -1);
			GameManager.gameManager.TheDestinyManager.SetBloodTaiZiObjActive(true);
			this.m_lastClickPoint = 10003;
			break;
		case DestinyUI.eDestinyPageType.Galaxy:
			if (this.blood != null)
			{
				this.blood.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetBloodTaiZiObjActive(false);
			if (this.natalChart != null)
			{
				this.natalChart.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetNatalChartObjActive(false);
			if (this.m_DestinyUI_Spirit != null)
			{
				this.m_DestinyUI_Spirit.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetSpiritObjActive(false);
			if (this.m_lastClickPoint == 10001 || this.m_lastClickPoint == 10007)
			{
				GameManager.gameManager.TheDestinyManager.ChangeState(DestinyCamera.CameraState.FreeExtraSupplement);
				GameManager.gameManager.TheDestinyManager.ChangeTarget(10005, 7, -1);
			}
			else
			{
				GameManager.gameManager.TheDestinyManager.ChangeTarget(10005, 0, -1);
			}
			GameManager.gameManager.TheDestinyManager.SetGalaxyObjActive(true);
			this.m_lastClickPoint = 10005;
			CEventManager.Instance.FireEvent(EEventType.Event_DestinyTemperRedPoint, null);
			break;
		case DestinyUI.eDestinyPageType.YuanShen:
			if (this.blood != null)
			{
				this.blood.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetBloodTaiZiObjActive(false);
			if (this.natalChart != null)
			{
				this.natalChart.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetNatalChartObjActive(false);
			if (this.m_DestinyUI_Galaxy != null)
			{
				this.m_DestinyUI_Galaxy.OnDisable();
			}
			GameManager.gameManager.TheDestinyManager.SetGalaxyObjActive(false);
			// Here ChangeTarget is called before ChangeState, the reverse of the MingPan and
			// Galaxy cases.
			if (this.m_lastClickPoint == 10001 || this.m_lastClickPoint == 10005)
			{
				GameManager.gameManager.TheDestinyManager.ChangeTarget(10007, 7, -1);
				GameManager.gameManager.TheDestinyManager.ChangeState(DestinyCamera.CameraState.FreeExtraSupplement);
			}
			else
			{
				GameManager.gameManager.TheDestinyManager.ChangeTarget(10007, 0, -1);
			}
			DestinyUI_NatalChartItem.select = true;
			GameManager.gameManager.TheDestinyManager.SetSpiritObjActive(true);
			this.m_lastClickPoint = 10007;
			CEventManager.Instance.FireEvent(EEventType.Event_DestinyTemperRedPoint, null);
			break;
		}
		// Runs after every case, so the camera state ends as Default even when a case set
		// FreeExtraSupplement above.
		GameManager.gameManager.TheDestinyManager.ChangeState(DestinyCamera.CameraState.Default);
		GameManager.gameManager.TheDestinyManager.SelectTarget(false);
	}

	/// <summary>
	/// Bound to the hide-tab event: false hides both the tab row and the close button, true shows
	/// them.
	/// </summary>
	private void SetTabState(bool state)
	{
		this.tabObj.SetActive(state);
		this.closeObj.SetActive(state);
	}

	/// <summary>
	/// A lock sprite is shown while its feature is not open. The null checks let the panel work
	/// when an attribute-list sprite slot is empty. It runs after loading and on the natal-unlock
	/// event.
	/// </summary>
	private void SetLockState()
	{
		if (this.m_SprLock != null)
		{
			this.m_SprLock.enabled = !GameManager.gameManager.TheDestinyManager.IsOpenGalaxy(false);
		}
		if (this.m_SpiritSprLock != null)
		{
			this.m_SpiritSprLock.enabled = !GameManager.gameManager.TheDestinyManager.IsOpenSpirit(false);
		}
	}

	/// <summary>
	/// The active tab index picks a pair of dictionary ids, a title and a content. Any index other
	/// than 1 to 4 opens nothing, and nothing opens during an unlock.
	/// </summary>
	private void ClickHelp()
	{
		if (GameManager.gameManager.TheDestinyManager.Unlocking)
		{
			return;
		}
		if (this.LastLoadTabIndex == 1)
		{
			string content = StrDictionary.GetClientDictionaryString(160004, new object[0]);
			HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(160005, new object[0]), content, NGUIText.Alignment.Left, 0);
			return;
		}
		if (this.LastLoadTabIndex == 2)
		{
			string content2 = StrDictionary.GetClientDictionaryString(161001, new object[0]);
			HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(161002, new object[0]), content2, NGUIText.Alignment.Left, 0);
			return;
		}
		if (this.LastLoadTabIndex == 3)
		{
			string content3 = StrDictionary.GetClientDictionaryString(160209, new object[0]);
			HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(160210, new object[0]), content3, NGUIText.Alignment.Left, 0);
			return;
		}
		if (this.LastLoadTabIndex == 4)
		{
			string content4 = StrDictionary.GetClientDictionaryString(164001, new object[0]);
			HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(164002, new object[0]), content4, NGUIText.Alignment.Left, 0);
		}
	}

	private void PlayEnterAni()
	{
		bool movOpenState = GameManager.gameManager.TheDestinyManager.GetMovOpenState();
		bool isUnlocking = GameManager.gameManager.TheDestinyManager.IsUnlockingByType(1);
		// While a type-1 unlock is running, the tweens still play if jumpId is 2. That value
		// survives only until LoadFinish resets jumpId to 0.
		if (movOpenState && (!isUnlocking || DestinyUI.jumpId == 2))
		{
			this.tp1.PlayForward();
			this.tp2.PlayForward();
			this.tp3.PlayForward();
			this.tp4.PlayForward();
			this.tp6.PlayForward();
		}
	}

	private void PlayGalaxyEnterAni()
	{
		bool galaxyMovOpenState = GameManager.gameManager.TheDestinyManager.GetGalaxyMovOpenState();
		bool isUnlocking = GameManager.gameManager.TheDestinyManager.IsUnlockingByType(2);
		if (galaxyMovOpenState && !isUnlocking)
		{
			this.tp1.PlayForward();
			this.tp2.PlayForward();
			this.tp3.PlayForward();
			this.tp4.PlayForward();
			this.tp6.PlayForward();
		}
	}

	/// <summary>
	/// If the galaxy movie is open and no type-2 unlock is running, the tweens play. The page
	/// switches to Galaxy only when no unlock is active and the galaxy is open. In every other case
	/// execution falls through to the warning, including when the tweens played but
	/// IsOpenGalaxy(false) was false.
	/// </summary>
	private void PlayGalaxyStoryEnd()
	{
		bool galaxyMovOpenState = GameManager.gameManager.TheDestinyManager.GetGalaxyMovOpenState();
		bool isUnlocking = GameManager.gameManager.TheDestinyManager.IsUnlockingByType(2);
		if (galaxyMovOpenState && !isUnlocking)
		{
			this.tp1.PlayForward();
			this.tp2.PlayForward();
			this.tp3.PlayForward();
			this.tp4.PlayForward();
			this.tp6.PlayForward();
			if (!GameManager.gameManager.TheDestinyManager.Unlocking && GameManager.gameManager.TheDestinyManager.IsOpenGalaxy(false))
			{
				this.SwitchPage(DestinyUI.eDestinyPageType.Galaxy);
				return;
			}
		}
		// The diagnostic is logged only in the editor or in development builds.
		if (EnvUtils.IsUnity_Editor() || EnvUtils.IsDEVELOPMENT_BUILD())
		{
			LogModule.WarningLog(string.Concat(new object[]
			{
				"PlayGalaxyStoryEnd,but playing tween lose>>>>>>>>>>>>>>>>  isOpend:",
				galaxyMovOpenState.ToString(),
				"   unlockId    ",
				GameManager.gameManager.TheDestinyManager.UnlockId,
				"   TheDestinyManager.Unlocking ",
				GameManager.gameManager.TheDestinyManager.Unlocking.ToString(),
				"  IsOpenGalaxy  ",
				GameManager.gameManager.TheDestinyManager.IsOpenGalaxy(false).ToString(),
				" isunlock   ",
				isUnlocking.ToString()
			}), new object[0]);
		}
	}

	private void PlaySpiritEnterAni()
	{
		bool spiritMovOpenState = GameManager.gameManager.TheDestinyManager.GetSpiritMovOpenState();
		bool isUnlocking = GameManager.gameManager.TheDestinyManager.IsUnlockingByType(3);
		if (spiritMovOpenState && !isUnlocking)
		{
			this.tp1.PlayForward();
			this.tp2.PlayForward();
			this.tp3.PlayForward();
			this.tp4.PlayForward();
			this.tp6.PlayForward();
		}
	}

	/// <summary>
	/// Mirrors PlayGalaxyStoryEnd for type 3 and the YuanShen page, but it logs nothing when the
	/// conditions fail.
	/// </summary>
	private void PlaySpiritStoryEnd()
	{
		bool spiritMovOpenState = GameManager.gameManager.TheDestinyManager.GetSpiritMovOpenState();
		bool isUnlocking = GameManager.gameManager.TheDestinyManager.IsUnlockingByType(3);
		if (spiritMovOpenState && !isUnlocking)
		{
			this.tp1.PlayForward();
			this.tp2.PlayForward();
			this.tp3.PlayForward();
			this.tp4.PlayForward();
			this.tp6.PlayForward();
			if (!GameManager.gameManager.TheDestinyManager.Unlocking && GameManager.gameManager.TheDestinyManager.IsOpenSpirit(false))
			{
				this.SwitchPage(DestinyUI.eDestinyPageType.YuanShen);
			}
		}
	}

	/// <summary>
	/// Registers one predicate per page index 1 to 4. Because two events call this, the predicates
	/// can be set again at any time without harm.
	/// </summary>
	protected override void InitRedPointFunc()
	{
		base.SetPageRedPoint(1, new UIPageControl.CanShowRedPoint(this.NatalChartRedPoint));
		base.SetPageRedPoint(2, new UIPageControl.CanShowRedPoint(this.BloodRedPoint));
		base.SetPageRedPoint(3, new UIPageControl.CanShowRedPoint(this.GalaxyRedPoint));
		base.SetPageRedPoint(4, new UIPageControl.CanShowRedPoint(this.SpiritRedPoint));
	}

	private bool NatalChartRedPoint()
	{
		// The condition count is turned into a yes/no answer: any positive count shows the red
		// point.
		return DestinyUI_NatalChart.IsMeetCondition() > 0;
	}

	private bool BloodRedPoint()
	{
		return DestinyUI_Blood.IsMeetCondition();
	}

	private bool GalaxyRedPoint()
	{
		return DestinyUI_Galaxy.IsMeetCondition() > 0;
	}

	private bool SpiritRedPoint()
	{
		return DestinyUI_Spirit.IsMeetCondition() > 0;
	}

	/// <summary>
	/// RefreshRedPoint indexes are zero-based while tab indexes start at 1. Tab 1 refreshes slot 0
	/// and tab 3 refreshes slot 2, and other tabs ignore this event.
	/// </summary>
	private void UpdateNatalChartRedPoint()
	{
		if (this.LastLoadTabIndex == 1)
		{
			this.RefreshRedPoint(0);
			return;
		}
		if (this.LastLoadTabIndex == 3)
		{
			this.RefreshRedPoint(2);
		}
	}

	/// <summary>
	/// Refreshes slot 1, the blood page, whichever tab is active.
	/// </summary>
	private void UpdateBloodRedPoint()
	{
		this.RefreshRedPoint(1);
	}

	/// <summary>
	/// The close sound plays even when a running unlock blocks the close.
	/// </summary>
	private void OnClickClose()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
		if (GameManager.gameManager.TheDestinyManager.Unlocking)
		{
			return;
		}
		UIManager.CloseUI(506, true, false, null, new object[0]);
	}

	/// <summary>
	/// The renderer lists are cleared before DestroyScene. Unlocking is forced to false so a panel
	/// closed mid-unlock does not leave the manager blocking clicks. The three events undo the
	/// hiding that GetTabBtns did on open.
	/// </summary>
	public override void OnDestroy()
	{
		this.UnRegisterEvent();
		GameManager.gameManager.TheDestinyManager.ClearMeshRendererList();
		GameManager.gameManager.TheDestinyManager.ClearSkinnedMeshRendererList();
		GameManager.gameManager.TheDestinyManager.DestroyScene();
		GameManager.gameManager.TheDestinyManager.Unlocking = false;
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, true, null);
		CEventManager.Instance.FireEvent<bool>(EEventType.Event_DestinyHideOtherUI, false, null);
		CEventManager.Instance.FireEvent(EEventType.Event_ShowHpEffect, null);
	}

	private GameObject tabObj;

	private GameObject closeObj;

	private GameObject effectRoot;

	/// <summary>
	/// Resource path of the ambient effect created under effectRoot when the panel opens.
	/// </summary>
	private string effectName = "WSUIeffect/WS_UI_tianming_01";

	/// <summary>
	/// tp1 to tp4 and tp6 are played together by every enter and story-end animation; there is no
	/// tp5.
	/// </summary>
	private TweenPosition tp1;

	private TweenPosition tp2;

	private TweenPosition tp3;

	private TweenPosition tp4;

	private TweenPosition tp6;

	private UISprite m_SprLock;

	private UISprite m_SpiritSprLock;

	private DestinyUI_NatalChart natalChart;

	private DestinyUI_Blood blood;

	private DestinyUI_Galaxy m_DestinyUI_Galaxy;

	private DestinyUI_Spirit m_DestinyUI_Spirit;

	/// <summary>
	/// Static and set from outside before opening. LoadFinish reads it once and then resets it to
	/// 0, and PlayEnterAni also checks it.
	/// </summary>
	public static int jumpId;

	/// <summary>
	/// Time of the last camera snap, used by the one-second throttle in the tab handlers.
	/// </summary>
	private float timeMark;

	/// <summary>
	/// Last camera target id, one of 10001, 10003, 10005 or 10007, and 0 until the first
	/// SwitchPage. It chooses the transition mode and the click-time snap target.
	/// </summary>
	private int m_lastClickPoint;

	/// <summary>
	/// Values 1 to 4 double as the InitPage, SetPanel and red-point page indexes.
	/// </summary>
	private enum eDestinyPageType
	{
		MingPan = 1,
		Blood,
		Galaxy,
		YuanShen
	}
}
