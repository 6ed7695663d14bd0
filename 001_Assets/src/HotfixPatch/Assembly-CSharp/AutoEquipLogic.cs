/*
 * Drives a popup that offers the player one pending entry at a time from the shared AutoEquip
 * queues: equipment to equip or inspect, a ZhanJia piece to wear or inspect, an item to use, or a
 * special action. Init and ResetState pick the first non-empty queue in a fixed order (Equip,
 * LookEquip, ZhanJia, LookZhanJia, Item, Special), and SetState fills the controls, title, name
 * and button for it. Button handlers act on the entry, remove it from its queue and raise
 * NeedReset, which Update consumes to show the next entry or close the popup. Equip and ZhanJia
 * entries may run a countdown that presses the button by itself, and a pooled effect plays briefly
 * after some actions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Games.ArkCrossServer;
using Games.Item;
using Games.LogicObj;
using Games.Mission;
using ScanDataStatistics;
using Shark;
using UnityEngine;

public class AutoEquipLogic : ComponentBase
{
	/// <summary>
	/// InitAttr runs before OnEnable so the controls the event handlers touch are already bound
	/// when the first event arrives.
	/// </summary>
	public override void Awake()
	{
		this.InitAttr();
		UIManager.SetLabel(this.HelpLabel, StrDictionary.GetClientDictionaryString(40500, new object[0]));
		// The bit count fetched here is passed to every UIItemCtrl.ChangeItem call made by the
		// Reset methods.
		this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(4801);
		this.OnEnable();
		this.CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	private ZhanJiaData ZhanJiaData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.ZhanJiaData;
		}
	}

	private CItemContainer BackPack
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.BackPack;
		}
	}

	private CItemContainer EquipPack
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.EquipPack;
		}
	}

	private Obj_MainPlayer MainPlayer
	{
		get
		{
			return Singleton<ObjManager>.Instance.MainPlayer;
		}
	}

	private AutoEquipItem AutoEquip
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.AutoEquip;
		}
	}

	/// <summary>
	/// Binds the UI pieces by index from the attribute list; the indices must match the list's
	/// layout. HelpPanel is first found by path, then replaced by slot 3 of the list.
	/// </summary>
	private void InitAttr()
	{
		this.HelpPanel = base.transform.Find("BackGround/panel/HelpTitle").gameObject;
		AttributeList attrList = this.GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		List<UILabel> lstLabel = attrList.m_lstLabel;
		this.m_Title = lstLabel[0];
		this.m_ItemCtrl = base.CheckAndAddComp<UIItemCtrl>(lstGameObj[0], true, null);
		this.m_ZhanJiaCtrl = base.CheckAndAddComp<ZhanJiaItemCtrl>(lstGameObj[6], true, null);
		this.m_ItemName = lstLabel[1];
		this.m_AutoEquipLabel = lstLabel[2];
		this.m_Button = attrList.m_lstUIButton[0];
		// The button effect is a child copy of slot 1 placed under the button and hidden at once;
		// ShowEffect and HideEffect toggle it together with the background effect.
		this._btnEffRoot = NGUITools.AddChild(this.m_Button.gameObject, lstGameObj[1], false);
		this.HideEffect();
		this.m_CloseBtn = lstGameObj[2];
		this.HelpPanel = lstGameObj[3];
		this.HelpLabel = lstLabel[3];
		this.EffectPrefab = lstGameObj[4];
		this.m_BgEffect = lstGameObj[5];
		this.m_SprName = attrList.m_lstSprite[0];
		this.m_CloseBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnCloseBtnCLick)));
	}

	/// <summary>
	/// Each event leads back into the state machine: Init picks a state from scratch, the two
	/// special events end or drop a special entry, and the delete event re-checks the current queue
	/// through ChangeState.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_InitAutoEquip, new Action(this.Init));
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRenewShouHu, new Action<int>(this.ResetRenewShouHu));
		CEventManager.Instance.RegisterEvent(EEventType.Event_FindRedPoint, new Action(this.ResetFindTwice));
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateAutoEquipUIAfterDeletItem, new Action<bool>(this.ChangeState));
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitAutoEquip, new Action(this.Init));
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRenewShouHu, new Action<int>(this.ResetRenewShouHu));
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_FindRedPoint, new Action(this.ResetFindTwice));
		CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateAutoEquipUIAfterDeletItem, new Action<bool>(this.ChangeState));
	}

	/// <summary>
	/// Does nothing unless both effect objects exist, so calls made before InitAttr finishes are
	/// harmless.
	/// </summary>
	public void HideEffect()
	{
		if (this._btnEffRoot != null && this.m_BgEffect != null)
		{
			this._btnEffRoot.SetActive(false);
			this.m_BgEffect.SetActive(false);
		}
	}

	public void ShowEffect()
	{
		if (this._btnEffRoot != null && this.m_BgEffect != null)
		{
			this._btnEffRoot.SetActive(true);
			this.m_BgEffect.SetActive(true);
		}
	}

	/// <summary>
	/// Wearing is attempted only when the player exists and the current season has a piece list for
	/// argument 1. NeedReset is raised in every case, so the popup moves on even when nothing was
	/// sent. The effect check reads the piece still shown, because the control is refreshed only by
	/// the next SetState.
	/// </summary>
	public void OnAutoEquipZhanJiaBtnClick()
	{
		int currSeasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
		List<SMDShenWangEquip> smdshenWangEquip = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetSMDShenWangEquip(currSeasonId, 1);
		if (this.MainPlayer != null && smdshenWangEquip != null)
		{
			this.AutoEquipZhanJia();
		}
		this.NeedReset = true;
		if (this.m_ZhanJiaCtrl == null || this.m_ZhanJiaCtrl.Item == null)
		{
			return;
		}
		if (FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(this.m_ZhanJiaCtrl.Item.TabId) != null)
		{
			this.PlayEffect();
		}
	}

	public void OnLookZhanJiaBtnClick()
	{
		int currSeasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
		List<SMDShenWangEquip> smdshenWangEquip = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetSMDShenWangEquip(currSeasonId, 1);
		if (this.MainPlayer != null && smdshenWangEquip != null)
		{
			this.LookZhanJia();
		}
		this.NeedReset = true;
	}

	/// <summary>
	/// Equips only when the player and backpack exist; the queue entry is ended inside
	/// AutoEquipEquipment. The effect plays only when the shown item's ClassID is 4, read from the
	/// control because it still holds the item just handled.
	/// </summary>
	public void OnAutoEquipBtnClick()
	{
		if (this.MainPlayer != null && this.BackPack != null)
		{
			this.AutoEquipEquipment();
		}
		this.NeedReset = true;
		if (this.m_ItemCtrl == null || this.m_ItemCtrl.Item == null)
		{
			return;
		}
		if (this.m_ItemCtrl.Item.m_vItemInfo != null && this.m_ItemCtrl.Item.m_vItemInfo.ClassID == 4)
		{
			this.PlayEffect();
		}
	}

	/// <summary>
	/// Sets IsComareSelf before opening the bag view, so that view sees the flag when it shows the
	/// item.
	/// </summary>
	public void OnLookEquipBtnClick()
	{
		if (this.MainPlayer != null && this.BackPack != null)
		{
			GameManager.gameManager.PlayerDataPool.IsComareSelf = true;
			this.LookEquipment();
		}
		this.NeedReset = true;
	}

	/// <summary>
	/// Item 102400000 with more than one in the stack sets m_IsUseTwoHoursOffLineCard and opens UI
	/// 331 instead of using it; a stack of exactly one is used directly; any other count just ends
	/// the entry. Items 102400001 and 102400002 always end the entry and open UI 331. Every other
	/// item goes through AutoUseItem.
	/// </summary>
	public void OnUseItemBtnClick()
	{
		int itemId = this.AutoEquip.GetNowItem().ItemId;
		if (itemId == 102400000)
		{
			CItem nowItem = this.AutoEquip.GetNowItem();
			if (nowItem != null)
			{
				if (nowItem.ItemCount > 1)
				{
					this.AutoEquip.EndAutoUseItem();
					GameManager.gameManager.PlayerDataPool.m_IsUseTwoHoursOffLineCard = true;
					UIManager.ShowUI(331, null, new object[0]);
				}
				else if (nowItem.ItemCount == 1)
				{
					this.MainPlayer.UseItem(nowItem, nowItem.ItemCount, false);
					this.AutoEquip.EndAutoUseItem();
				}
				else
				{
					this.AutoEquip.EndAutoUseItem();
				}
			}
			else
			{
				this.AutoEquip.EndAutoUseItem();
			}
		}
		else if (itemId == 102400001 || itemId == 102400002)
		{
			this.AutoEquip.EndAutoUseItem();
			UIManager.ShowUI(331, null, new object[0]);
		}
		else if (this.MainPlayer != null && this.BackPack != null)
		{
			this.AutoUseItem();
		}
		this.NeedReset = true;
		if (this.m_ItemCtrl != null && this.m_ItemCtrl.Item != null && this.m_ItemCtrl.Item.m_vItemInfo != null && this.m_ItemCtrl.Item.m_vItemInfo.ClassID == 4)
		{
			this.PlayEffect();
		}
	}

	/// <summary>
	/// Runs the queued action first and only then ends the special entry, so the action still sees
	/// itself as the current special.
	/// </summary>
	public void OnSpecialBtnClick()
	{
		this.AutoEquip.GetNowSpecialAction()();
		this.AutoEquip.EndAutoUseSpecial();
		this.NeedReset = true;
	}

	/// <summary>
	/// Closing removes the current entry without acting on it, using the End or Delete call that
	/// matches the state, and lets the next Update show the next entry.
	/// </summary>
	public void OnCloseBtnCLick()
	{
		switch (this.CurState)
		{
		case AutoEquipLogic.State.ZhanJia:
			this.AutoEquip.EndAutoZhanJia();
			break;
		case AutoEquipLogic.State.LookZhanJia:
			this.AutoEquip.DeleteLookZhanJia();
			break;
		case AutoEquipLogic.State.Equip:
			this.AutoEquip.EndAutoEquip();
			break;
		case AutoEquipLogic.State.LookEquip:
			this.AutoEquip.DeleteLookEquip();
			break;
		case AutoEquipLogic.State.Item:
			this.AutoEquip.EndAutoUseItem();
			break;
		case AutoEquipLogic.State.Special:
			this.AutoEquip.EndAutoUseSpecial();
			break;
		}
		this.NeedReset = true;
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
	}

	/// <summary>
	/// UpdateLabel runs before UpdateState, so a countdown that presses the button sets NeedReset,
	/// and the next entry is shown later in this same call. When AutoEquip or the player is
	/// missing, the early returns also skip UpdateEffect for that frame.
	/// </summary>
	public override void Update()
	{
		if (this.CurState != AutoEquipLogic.State.None)
		{
			if (this.AutoEquip == null)
			{
				return;
			}
			if (this.MainPlayer == null)
			{
				return;
			}
			this.UpdateLabel();
			this.UpdateState();
		}
		this.UpdateEffect();
	}

	/// <summary>
	/// Uses the same queue priority as ResetState, but it also hides the help panel first and
	/// leaves IsShowing unchanged when it falls back to None.
	/// </summary>
	private void Init()
	{
		this.HelpPanel.SetActive(false);
		if (this.AutoEquip == null)
		{
			this.SetState(AutoEquipLogic.State.None);
			return;
		}
		if (this.MainPlayer == null)
		{
			this.SetState(AutoEquipLogic.State.None);
			return;
		}
		if (this.AutoEquip.IsAnyEquip())
		{
			this.InitEquip();
			return;
		}
		if (this.AutoEquip.IsAnyLookEquip())
		{
			this.InitLookEquip();
			return;
		}
		if (this.AutoEquip.IsAnyZhanJia())
		{
			this.InitZhanJia();
			return;
		}
		if (this.AutoEquip.IsAnyLookZhanJia())
		{
			this.InitLookZhanJia();
			return;
		}
		if (this.AutoEquip.IsAnyItem())
		{
			this.InitItem();
			return;
		}
		if (this.AutoEquip.IsAnySpecial())
		{
			this.SetState(AutoEquipLogic.State.Special);
			return;
		}
		this.SetState(AutoEquipLogic.State.None);
	}

	private void InitEquip()
	{
		this.SetState(AutoEquipLogic.State.Equip);
	}

	private void InitLookEquip()
	{
		this.SetState(AutoEquipLogic.State.LookEquip);
	}

	private void InitZhanJia()
	{
		this.SetState(AutoEquipLogic.State.ZhanJia);
	}

	private void InitLookZhanJia()
	{
		this.SetState(AutoEquipLogic.State.LookZhanJia);
	}

	private void InitItem()
	{
		this.SetState(AutoEquipLogic.State.Item);
	}

	/// <summary>
	/// The tail is appended directly after the dictionary text; a null tail adds nothing.
	/// </summary>
	private void SetStaticEquipLabel(int number, string tail = null)
	{
		UIManager.SetLabel(this.m_AutoEquipLabel, StrDictionary.GetClientDictionaryString(number, new object[0]) + tail);
	}

	/// <summary>
	/// Shows the countdown and presses the button when it expires; a negative m_EquipDuration turns
	/// both off. Example with duration 4.99: at start the left time is 4.99 + 1 = 5.99, cast to 5,
	/// then the label shows 4, 3, 2, 1. Max(1, ...) keeps it at 1 until m_EquipStartTime passes,
	/// and then the button handler for Equip, ZhanJia or Item runs.
	/// </summary>
	private void UpdateLabel()
	{
		if (this.AutoEquip == null)
		{
			return;
		}
		if (this.m_EquipDuration < 0f)
		{
			return;
		}
		int leftSeconds = (int)Mathf.Max(1f, this.m_EquipStartTime - Time.time + 1f);
		// nTime1 caches the last shown second, so the label string is built only when the
		// whole-second value changes, not every frame.
		if (this.nTime1 != leftSeconds)
		{
			this.nTime1 = leftSeconds;
			if (this.CurState == AutoEquipLogic.State.ZhanJia)
			{
				if (this.m_ZhanJiaCtrl.Item == null)
				{
					this.SetStaticEquipLabel(1672021, null);
				}
				else
				{
					StringBuilder stringBuilder = MyStrBuilder.Get();
					stringBuilder.Append("(");
					stringBuilder.Append(this.nTime1);
					stringBuilder.Append(")");
					string tail = stringBuilder.ToString();
					MyStrBuilder.Recycle(stringBuilder);
					this.SetStaticEquipLabel(1672022, tail);
				}
			}
			else if (this.m_ItemCtrl.Item.GetEquipAttrTab == null)
			{
				this.SetStaticEquipLabel(1672021, null);
			}
			else
			{
				StringBuilder stringBuilder2 = MyStrBuilder.Get();
				stringBuilder2.Append("(");
				stringBuilder2.Append(this.nTime1);
				stringBuilder2.Append(")");
				string tail2 = stringBuilder2.ToString();
				MyStrBuilder.Recycle(stringBuilder2);
				this.SetStaticEquipLabel(1672022, tail2);
			}
		}
		// The auto press sets NeedReset, and the next SetState moves m_EquipStartTime forward, so
		// the press fires once per entry.
		if (this.m_EquipStartTime <= Time.time)
		{
			if (this.CurState == AutoEquipLogic.State.Equip)
			{
				this.OnAutoEquipBtnClick();
				return;
			}
			if (this.CurState == AutoEquipLogic.State.ZhanJia)
			{
				this.OnAutoEquipZhanJiaBtnClick();
				return;
			}
			if (this.CurState == AutoEquipLogic.State.Item)
			{
				this.OnUseItemBtnClick();
			}
		}
	}

	/// <summary>
	/// Deferring the refresh through NeedReset lets handlers and event callbacks mark the popup
	/// stale, and the refresh happens once, in Update.
	/// </summary>
	private void UpdateState()
	{
		if (this.NeedReset)
		{
			this.ChangeState(false);
			this.NeedReset = false;
		}
	}

	/// <summary>
	/// Both name widgets are enabled first, so hiding them for special 107001201 does not carry
	/// over into the next entry.
	/// </summary>
	private void UpdateName()
	{
		this.m_SprName.enabled = true;
		this.m_ItemName.enabled = true;
		if (this.CurState == AutoEquipLogic.State.ZhanJia || this.CurState == AutoEquipLogic.State.LookZhanJia)
		{
			SMDShenWangEquip item = this.m_ZhanJiaCtrl.Item;
			if (item != null)
			{
				FB_ShenWangZhanJiaEquip dataById = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(item.TabId);
				if (dataById != null)
				{
					UIManager.SetLabel(this.m_ItemName, dataById.Name);
					// The label color is looked up in ItemQualityColor by the table's Quality, so
					// that value must be a valid index into the array.
					UIManager.SetLabelColor(this.m_ItemName, ColorManager.ItemQualityColor[dataById.Quality]);
				}
			}
		}
		else
		{
			CItem equipItem = this.m_ItemCtrl.Item;
			if (equipItem != null)
			{
				if (this.CurState == AutoEquipLogic.State.Special && this.AutoEquip.GetNowSpecial() == 102400001)
				{
					UIManager.SetLabel(this.m_ItemName, StrDictionary.GetClientDictionaryString(1662236, new object[0]));
					this.m_ItemName.color = Utils.GetColorByString("FFEAC5", false, 1);
				}
				else if (this.CurState == AutoEquipLogic.State.Special && this.AutoEquip.GetNowSpecial() == 107001201)
				{
					this.m_SprName.enabled = false;
					this.m_ItemName.enabled = false;
				}
				else
				{
					UIManager.SetLabel(this.m_ItemName, equipItem.GetName());
					UIManager.SetLabelColor(this.m_ItemName, ColorManager.ItemQualityColor[equipItem.GetQuality()]);
				}
			}
		}
	}

	/// <summary>
	/// Clearing onClick first keeps exactly one handler on the shared button; without it, each
	/// refresh would stack another callback.
	/// </summary>
	private void UpdateButton()
	{
		this.m_Button.onClick.Clear();
		switch (this.CurState)
		{
		case AutoEquipLogic.State.ZhanJia:
			// 1672023 is shown when there is no countdown and 1990004 when there is one;
			// UpdateLabel then replaces it with the countdown text if a new second value is due.
			this.SetStaticEquipLabel((this.m_EquipDuration <= 0f) ? 1672023 : 1990004, null);
			this.UpdateLabel();
			EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.OnAutoEquipZhanJiaBtnClick));
			break;
		case AutoEquipLogic.State.LookZhanJia:
			this.SetStaticEquipLabel(1672024, null);
			EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.OnLookZhanJiaBtnClick));
			break;
		case AutoEquipLogic.State.Equip:
			this.SetStaticEquipLabel((this.m_EquipDuration <= 0f) ? 1672023 : 1990004, null);
			this.UpdateLabel();
			EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.OnAutoEquipBtnClick));
			break;
		case AutoEquipLogic.State.LookEquip:
			this.SetStaticEquipLabel(1672024, null);
			EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.OnLookEquipBtnClick));
			break;
		case AutoEquipLogic.State.Item:
			this.SetStaticEquipLabel(1672021, null);
			EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.OnUseItemBtnClick));
			break;
		case AutoEquipLogic.State.Special:
		{
			// Unlisted special ids keep the default text 1672024; ids 110010043, 110010053,
			// 110010063 and 110010073 share one text.
			int nowSpecial = this.AutoEquip.GetNowSpecial();
			int number = 1672024;
			switch (nowSpecial)
			{
			case 102400001:
				number = 1662234;
				break;
			case 110010043:
			case 110010053:
			case 110010063:
			case 110010073:
				number = 590018;
				break;
			case 107001201:
				number = 1662025;
				break;
			}
			this.SetStaticEquipLabel(number, null);
			EventDelegate.Add(this.m_Button.onClick, new EventDelegate.Callback(this.OnSpecialBtnClick));
			break;
		}
		}
	}

	/// <summary>
	/// The wear message is sent only when CombatIsHighWithEquipedZhanJia approves the piece;
	/// otherwise the entry is simply ended.
	/// </summary>
	private void AutoEquipZhanJia()
	{
		SMDShenWangEquip nowZhanJia = this.AutoEquip.GetNowZhanJia();
		if (nowZhanJia != null && this.AutoEquip.CombatIsHighWithEquipedZhanJia(nowZhanJia))
		{
			SMDSeasonData smdseasonDataByGuid = this.ZhanJiaData.GetSMDSeasonDataByGuid(1, nowZhanJia.Guid);
			// Returning here or after the full-bag tip skips EndAutoZhanJia, so the same piece
			// stays queued and is shown again after the reset.
			if (smdseasonDataByGuid == null)
			{
				return;
			}
			// The tip is shown only when GetZhanJiaByComponent finds a piece for the same
			// component under argument 2 and IsShenWangZhanJiaBagFull(1) reports full.
			if (this.ZhanJiaData.GetZhanJiaByComponent(smdseasonDataByGuid.SeasonId, 2, nowZhanJia.Component) != null && this.ZhanJiaData.IsShenWangZhanJiaBagFull(1))
			{
				MessageTipManager.ShowTips(1150054, new object[0]);
				return;
			}
			NetworkSystem.Instance.SendMessage(new CG_WearShenWangEquip
			{
				SeasonId = smdseasonDataByGuid.SeasonId,
				Guid = nowZhanJia.Guid
			});
		}
		this.AutoEquip.EndAutoZhanJia();
	}

	/// <summary>
	/// The piece is captured in a local, so the callback that runs when UI 586 opens still fires
	/// Event_ShowZhanJiaBagPanel with it, even though DeleteLookZhanJia removes it from the queue
	/// right away.
	/// </summary>
	private void LookZhanJia()
	{
		SMDShenWangEquip nowLookZhanJia = this.AutoEquip.GetNowLookZhanJia();
		if (nowLookZhanJia != null)
		{
			UIManager.ShowUI(586, delegate(bool bSync, object[] vParam)
			{
				CEventManager.Instance.FireEvent<SMDShenWangEquip>(EEventType.Event_ShowZhanJiaBagPanel, nowLookZhanJia, null);
			}, new object[0]);
		}
		this.AutoEquip.DeleteLookZhanJia();
	}

	/// <summary>
	/// Looks the item up again in the backpack by Guid, so it equips only if the item is still
	/// there and CombatIsHeighInEquipedItem still rates it higher. The entry is ended whether or
	/// not it was equipped.
	/// </summary>
	private void AutoEquipEquipment()
	{
		CItem nowEquip = this.AutoEquip.GetNowEquip();
		if (nowEquip != null)
		{
			long itemGuid = nowEquip.ItemGuid;
			CItem itemByGuid = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(itemGuid);
			if (itemByGuid != null && this.AutoEquip.CombatIsHeighInEquipedItem(itemByGuid))
			{
				this.MainPlayer.EquipItemInBackPack(itemByGuid, -1L);
			}
		}
		this.AutoEquip.EndAutoEquip();
	}

	private void LookEquipment()
	{
		CItem nowLookEquip = this.AutoEquip.GetNowLookEquip();
		if (nowLookEquip != null)
		{
			// Registers cache info for UI 77 before opening it; UIBagCtrl.ShowItem receives the
			// item as the open parameter.
			UIManager.AddCacheUIInfoToUI(77, 1);
			UIManager.ShowUI(77, new UILoadTask.OnOpenUIDelegate(UIBagCtrl.ShowItem), new object[]
			{
				nowLookEquip
			});
		}
		this.AutoEquip.DeleteLookEquip();
	}

	/// <summary>
	/// A stack of more than one whose common table allows batch use with UseLogicId 26 opens the
	/// batch popup, wired to MainPlayer.UseItem. Any other item is used at its full count, so a
	/// stack of 3 without batch support uses all 3. The entry is ended at once in both cases, even
	/// while the popup is still open.
	/// </summary>
	private void AutoUseItem()
	{
		CItem nowItem = this.AutoEquip.GetNowItem();
		if (nowItem != null)
		{
			if (nowItem.ItemCount > 1 && nowItem.GetCommonItemTab != null && nowItem.GetCommonItemTab.IsCanBatchUse && nowItem.GetCommonItemTab.UseLogicId == 26)
			{
				PopBatchUsed.OpenPopBatchUsedUI(nowItem, new PopBatchUsed.OnPopBatchBtnClick(this.MainPlayer.UseItem), PopBatchUsed.BatchTipType.Use);
			}
			else
			{
				this.MainPlayer.UseItem(nowItem, nowItem.ItemCount, false);
			}
		}
		this.AutoEquip.EndAutoUseItem();
	}

	/// <summary>
	/// The Reset call for the new state may find its queue empty and switch state itself through
	/// ChangeState. The code after the switch reads CurState rather than eState, so it sets up
	/// whichever state ended up current.
	/// </summary>
	private void SetState(AutoEquipLogic.State eState)
	{
		this.CurState = eState;
		switch (eState)
		{
		case AutoEquipLogic.State.Equip:
			this.ResetEquip();
			break;
		case AutoEquipLogic.State.LookEquip:
			this.ResetLookEquip();
			break;
		case AutoEquipLogic.State.Item:
			this.ResetItem();
			break;
		case AutoEquipLogic.State.Special:
			this.ResetSpecial();
			break;
		case AutoEquipLogic.State.ZhanJia:
			this.ResetZhanJia();
			break;
		case AutoEquipLogic.State.LookZhanJia:
			this.ResetLookZhanJia();
			break;
		}
		// Only one of the two item controls is visible: the ZhanJia control for the ZhanJia
		// states, the item control for every other state, None included.
		if (this.CurState == AutoEquipLogic.State.ZhanJia || this.CurState == AutoEquipLogic.State.LookZhanJia)
		{
			this.m_ItemCtrl.gameObject.SetActive(false);
			this.m_ZhanJiaCtrl.gameObject.SetActive(true);
		}
		else
		{
			this.m_ItemCtrl.gameObject.SetActive(true);
			this.m_ZhanJiaCtrl.gameObject.SetActive(false);
		}
		if (this.CurState != AutoEquipLogic.State.None)
		{
			// m_EquipStartTime holds the moment the countdown ends: now plus the duration the
			// Reset method just set. It has no effect when that duration is -1.
			this.m_EquipStartTime = Time.time + this.m_EquipDuration;
			this.UpdateName();
			this.UpdateButton();
			return;
		}
		// Reaching None asks the owner to close the popup through Event_CloseAutoEquipUI.
		CEventManager.Instance.FireEvent(EEventType.Event_CloseAutoEquipUI, null);
	}

	/// <summary>
	/// An empty ZhanJia queue forces a state change right away. Otherwise the countdown runs only
	/// when no piece is equipped for the same component in the current season; a filled slot sets
	/// -1, so the player has to press the button.
	/// </summary>
	private void ResetZhanJia()
	{
		SMDShenWangEquip nowZhanJia = this.AutoEquip.GetNowZhanJia();
		if (nowZhanJia == null)
		{
			this.AutoEquip.EndAutoZhanJia();
			this.ChangeState(true);
			return;
		}
		this.m_ZhanJiaCtrl.SetItem(nowZhanJia);
		int currSeasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
		if (GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetEquipedZhanJiaByComponent(currSeasonId, nowZhanJia.Component) != null)
		{
			this.m_EquipDuration = -1f;
		}
		else
		{
			// 4.99 rather than 5 makes the first shown value 5: (int)(4.99 + 1) = 5. A full 5
			// would show 6.
			this.m_EquipDuration = 4.99f;
		}
		UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString(1150069, new object[0]));
		this.HelpPanel.SetActive(this.CanShowHelpPanelForZhanJia());
	}

	private void ResetLookZhanJia()
	{
		SMDShenWangEquip nowLookZhanJia = this.AutoEquip.GetNowLookZhanJia();
		if (nowLookZhanJia == null)
		{
			this.AutoEquip.DeleteLookZhanJia();
			this.ChangeState(false);
			return;
		}
		this.m_ZhanJiaCtrl.SetItem(nowLookZhanJia);
		this.m_EquipDuration = -1f;
		UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString(1150069, new object[0]));
		this.HelpPanel.SetActive(this.CanShowHelpPanelForZhanJia());
	}

	/// <summary>
	/// The countdown is dropped only when the slot for this component is already filled and the
	/// player's level is above 80. Either condition failing gives the 4.99-second countdown.
	/// </summary>
	private void ResetEquip()
	{
		CItem nowEquip = this.AutoEquip.GetNowEquip();
		if (nowEquip == null)
		{
			this.AutoEquip.EndAutoEquip();
			this.ChangeState(true);
			return;
		}
		this.m_ItemCtrl.ChangeItem(nowEquip, this.m_BitNum);
		this.m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetEquipedItemByComponent(nowEquip.GetEquipAttrTab.Component) != null && GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level > 80)
		{
			this.m_EquipDuration = -1f;
		}
		else
		{
			this.m_EquipDuration = 4.99f;
		}
		UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString(1672025, new object[0]));
		this.HelpPanel.SetActive(this.CanShowHelpPanel());
		// A component-10 piece with the AzukiFinishEquipWeapon flag unset and mission 158
		// committed is equipped immediately. The state is then refreshed straight away instead of
		// waiting for Update.
		if (nowEquip.GetEquipAttrTab != null && nowEquip.GetEquipAttrTab.Component == 10 && !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MissionFlagId_AzukiFinishEquipWeapon) && GameManager.gameManager.MissionManager.Missions.IsMissionCommit(158))
		{
			this.OnAutoEquipBtnClick();
			this.ChangeState(false);
		}
	}

	private void ResetLookEquip()
	{
		CItem nowLookEquip = this.AutoEquip.GetNowLookEquip();
		if (nowLookEquip == null)
		{
			this.AutoEquip.DeleteLookEquip();
			this.ChangeState(false);
			return;
		}
		this.m_ItemCtrl.ChangeItem(nowLookEquip, this.m_BitNum);
		this.m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		this.m_EquipDuration = -1f;
		UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString(1672025, new object[0]));
		this.HelpPanel.SetActive(this.CanShowHelpPanel());
	}

	/// <summary>
	/// Items never get a countdown and never show the help panel; only the button uses them.
	/// </summary>
	private void ResetItem()
	{
		CItem nowItem = this.AutoEquip.GetNowItem();
		if (nowItem == null)
		{
			this.AutoEquip.EndAutoUseItem();
			this.ChangeState(false);
			return;
		}
		this.m_ItemCtrl.ChangeItem(nowItem, this.m_BitNum);
		this.m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		this.m_EquipDuration = -1f;
		UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString(1672026, new object[0]));
		this.HelpPanel.SetActive(false);
	}

	/// <summary>
	/// A non-positive special id returns without touching the control or m_EquipDuration, so both
	/// keep the values of the previous entry.
	/// </summary>
	private void ResetSpecial()
	{
		int nowSpecial = this.AutoEquip.GetNowSpecial();
		if (nowSpecial <= 0)
		{
			return;
		}
		// The temporary CItem carries only the ItemId, which is enough for the control to show
		// that id's icon.
		CItem sender = new CItem
		{
			ItemId = nowSpecial
		};
		this.m_ItemCtrl.ChangeItem(sender, this.m_BitNum);
		this.m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		this.m_EquipDuration = -1f;
		switch (nowSpecial)
		{
		case 102400001:
			UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString(1662235, new object[0]));
			break;
		case 107001201:
			UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString(2040401, new object[0]));
			break;
		case 110010043:
		case 110010053:
		case 110010063:
		case 110010073:
			UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString(9504, new object[0]));
			break;
		default:
			UIManager.SetLabel(this.m_Title, StrDictionary.GetClientDictionaryString(590030, new object[0]));
			break;
		}
		this.HelpPanel.SetActive(false);
	}

	/// <summary>
	/// Moves on when forced or when the queue for the current state is now empty; otherwise it
	/// calls SetState with the same state to show that queue's next entry. In None no case matches,
	/// so only forceChange decides.
	/// </summary>
	private void ChangeState(bool forceChange = false)
	{
		bool needChange = forceChange;
		switch (this.CurState)
		{
		case AutoEquipLogic.State.ZhanJia:
			if (!this.AutoEquip.IsAnyZhanJia())
			{
				needChange = true;
			}
			break;
		case AutoEquipLogic.State.LookZhanJia:
			if (!this.AutoEquip.IsAnyLookZhanJia())
			{
				needChange = true;
			}
			break;
		case AutoEquipLogic.State.Equip:
			if (!this.AutoEquip.IsAnyEquip())
			{
				needChange = true;
			}
			break;
		case AutoEquipLogic.State.LookEquip:
			if (!this.AutoEquip.IsAnyLookEquip())
			{
				needChange = true;
			}
			break;
		case AutoEquipLogic.State.Item:
			if (!this.AutoEquip.IsAnyItem())
			{
				needChange = true;
			}
			break;
		case AutoEquipLogic.State.Special:
			if (!this.AutoEquip.IsAnySpecial())
			{
				needChange = true;
			}
			break;
		}
		if (needChange)
		{
			this.ResetState();
		}
		else
		{
			this.SetState(this.CurState);
		}
	}

	/// <summary>
	/// Same priority order as Init. Only this path clears IsShowing when every queue is empty.
	/// </summary>
	private void ResetState()
	{
		if (this.AutoEquip.IsAnyEquip())
		{
			this.SetState(AutoEquipLogic.State.Equip);
		}
		else if (this.AutoEquip.IsAnyLookEquip())
		{
			this.SetState(AutoEquipLogic.State.LookEquip);
		}
		else if (this.AutoEquip.IsAnyZhanJia())
		{
			this.SetState(AutoEquipLogic.State.ZhanJia);
		}
		else if (this.AutoEquip.IsAnyLookZhanJia())
		{
			this.SetState(AutoEquipLogic.State.LookZhanJia);
		}
		else if (this.AutoEquip.IsAnyItem())
		{
			this.SetState(AutoEquipLogic.State.Item);
		}
		else if (this.AutoEquip.IsAnySpecial())
		{
			this.SetState(AutoEquipLogic.State.Special);
		}
		else
		{
			this.SetState(AutoEquipLogic.State.None);
			this.AutoEquip.IsShowing = false;
		}
	}

	/// <summary>
	/// The help panel appears only for a low-quality piece the player has no equal of. Example:
	/// shown quality 2 with owned qualities 0 and 1 gives true; any owned piece of quality 2 or
	/// higher gives false. A quality above 2 always gives false.
	/// </summary>
	private bool CanShowHelpPanelForZhanJia()
	{
		int currSeasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
		List<SMDShenWangEquip> smdshenWangEquip = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetSMDShenWangEquip(currSeasonId, 1);
		if (smdshenWangEquip == null)
		{
			return false;
		}
		SMDShenWangEquip item = this.m_ZhanJiaCtrl.Item;
		if (item == null)
		{
			return false;
		}
		FB_ShenWangZhanJiaEquip itemData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(item.TabId);
		if (itemData == null)
		{
			return false;
		}
		if (itemData.Quality > 2)
		{
			return false;
		}
		FB_ShenWangZhanJiaEquip ownedData = null;
		for (int i = 0; i < smdshenWangEquip.Count; i++)
		{
			ownedData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(smdshenWangEquip[i].TabId);
			if (ownedData != null && ownedData.Quality >= itemData.Quality)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Same rule, checked against every item in EquipPack. Example: shown quality 1 and all
	/// equipped items at quality 0 gives true. An empty EquipPack gives true for any quality up to
	/// 2.
	/// </summary>
	private bool CanShowHelpPanel()
	{
		if (this.EquipPack == null)
		{
			return false;
		}
		CItem item = this.m_ItemCtrl.Item;
		if (item == null)
		{
			return false;
		}
		if (item.GetCommonItemTab == null)
		{
			return false;
		}
		if (item.GetEquipAttrTab == null)
		{
			return false;
		}
		int quality = item.GetQuality();
		if (quality > 2)
		{
			return false;
		}
		for (int i = 0; i < this.EquipPack.ItemList.Count; i++)
		{
			if (this.EquipPack.ItemList[i].GetQuality() >= quality)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The effect root is created once under the first UIRoot, reusing an existing
	/// "AutoEquipEffectRoot" if one is found, and placed at a fixed local offset. Each call takes a
	/// pooled effect from the stack or instantiates a new one, then records it with its start time.
	/// </summary>
	private void PlayEffect()
	{
		GameObject effectObj = null;
		if (this.EffectParent == null)
		{
			Transform rootTr = UIRoot.list[0].transform.Find("AutoEquipEffectRoot");
			if (rootTr != null)
			{
				effectObj = rootTr.gameObject;
			}
			if (effectObj == null)
			{
				effectObj = new GameObject("AutoEquipEffectRoot");
			}
			this.EffectParent = effectObj.transform;
			this.EffectParent.parent = UIRoot.list[0].transform;
			this.EffectParent.localPosition = new Vector3(280f, -160f, 0f);
			this.EffectParent.localRotation = Quaternion.identity;
			this.EffectParent.localScale = Vector3.one;
		}
		effectObj = null;
		if (this.UnUseEffectList.Count > 0)
		{
			effectObj = this.UnUseEffectList.Pop();
		}
		if (effectObj == null)
		{
			effectObj = UnityEngine.Object.Instantiate<GameObject>(this.EffectPrefab, this.EffectParent);
		}
		this.m_EffectDic_Keys.Add(effectObj);
		this.m_EffectDic_Vals.Add(Time.time);
		effectObj.SetActive(true);
	}

	/// <summary>
	/// Walks the parallel lists backwards, so RemoveAt never shifts an entry that has not been
	/// checked yet. Effects older than one second are hidden and pushed back onto the pool stack;
	/// the index guard stops the walk if the key list is shorter.
	/// </summary>
	private void UpdateEffect()
	{
		if (this.m_EffectDic_Keys.Count <= 0)
		{
			return;
		}
		for (int i = this.m_EffectDic_Vals.Count - 1; i >= 0; i--)
		{
			if (i >= this.m_EffectDic_Keys.Count)
			{
				break;
			}
			if (Time.time - this.m_EffectDic_Vals[i] > 1f)
			{
				GameObject item = this.m_EffectDic_Keys[i];
				this.m_EffectDic_Vals.RemoveAt(i);
				this.m_EffectDic_Keys.RemoveAt(i);
				this.UnUseEffectList.Push(item);
				UIChecker.SetActive(item, false);
			}
		}
	}

	/// <summary>
	/// When the given id is the special currently shown, that entry is ended and a refresh is
	/// queued. Otherwise the id is only removed from the queue, and the display stays as it is.
	/// </summary>
	private void ResetRenewShouHu(int msgItemId)
	{
		if (GameManager.gameManager.PlayerDataPool.AutoEquip.GetNowSpecial() == msgItemId)
		{
			this.AutoEquip.EndAutoUseSpecial();
			this.NeedReset = true;
		}
		else
		{
			GameManager.gameManager.PlayerDataPool.AutoEquip.DelOtherSpecialId(msgItemId);
		}
	}

	private void ResetFindTwice()
	{
		this.ResetRenewShouHu(107001201);
	}

	private UILabel m_Title;

	private UIItemCtrl m_ItemCtrl;

	private ZhanJiaItemCtrl m_ZhanJiaCtrl;

	private UILabel m_ItemName;

	private UILabel m_AutoEquipLabel;

	private UIButton m_Button;

	private GameObject m_CloseBtn;

	private GameObject m_BgEffect;

	private GameObject HelpPanel;

	private UILabel HelpLabel;

	private GameObject EffectPrefab;

	private UISprite m_SprName;

	/// <summary>
	/// The countdown end time, set in SetState as Time.time plus m_EquipDuration.
	/// </summary>
	private float m_EquipStartTime;

	/// <summary>
	/// Countdown length in seconds; -1 turns off both the countdown text and the automatic press.
	/// </summary>
	private float m_EquipDuration;

	private AutoEquipLogic.State CurState = AutoEquipLogic.State.None;

	/// <summary>
	/// Raised by handlers, read and cleared by UpdateState, which then calls ChangeState(false).
	/// </summary>
	private bool NeedReset;

	private Transform EffectParent;

	private int m_BitNum;

	private GameObject _btnEffRoot;

	/// <summary>
	/// Kept index-aligned with m_EffectDic_Vals: one playing effect with its start time at each
	/// index. Both are added to together in PlayEffect and removed together in UpdateEffect.
	/// </summary>
	private List<GameObject> m_EffectDic_Keys = new List<GameObject>();

	private List<float> m_EffectDic_Vals = new List<float>();

	/// <summary>
	/// Pool of hidden effect instances that PlayEffect reuses before instantiating new ones.
	/// </summary>
	private Stack<GameObject> UnUseEffectList = new Stack<GameObject>();

	/// <summary>
	/// Last countdown second written to the label; -1 until the first countdown runs.
	/// </summary>
	private int nTime1 = -1;

	/// <summary>
	/// Starts at 1, and None is the default for CurState; Update skips all label and state work
	/// while in None.
	/// </summary>
	public enum State
	{
		None = 1,
		Equip,
		LookEquip,
		Item,
		Special,
		ZhanJia,
		LookZhanJia
	}
}
