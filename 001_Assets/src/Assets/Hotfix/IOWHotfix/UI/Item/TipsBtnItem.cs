/*
 * Configures one tips button, made of the label m_Lab and the clickable m_Btn, for an item,
 * equipment or warehouse context. It also holds click handlers that leave the tips window for
 * other UI screens. Each Init method maps a button type to a StrDictionary label key and replaces
 * the button's onClick delegate, so a later Init call on the same instance overwrites the earlier
 * binding instead of stacking on it. The four jump handlers share one shape: read the server time,
 * test it against a start/end window from ServerConfig, then either close UI 470 and open the
 * target UI or show message 1671001. InitFirstEquipBtn sets m_SelectItem. The rune cases of
 * InitItemBtnList read m_SelectItem, and its BenYuanSJ case reads m_SelectBenYuanItem, so those
 * fields must hold the current item before those cases run.
 */
using System;
using Common.Structs;
using Common.Utils;
using Games.Chat;
using Games.GlobeDefine;
using Games.Item;
using Games.LaunchMgr;
using GameUI;
using Shark;
using UnityEngine;

public partial class TipsBtnItem : ComponentBase
{
	/// <summary>
	/// Opens UI 647 with cached value 4 only while the server time is inside the MiJuan shop
	/// window. The window is closed-open: a time equal to MiJuanShopStartTime passes, and a time
	/// equal to MiJuanShopEndTime falls through to the tip. The GameObject argument is the clicked
	/// object that UIEventListener passes, and it is not read here.
	/// </summary>
	private void JumpToMiJuan(GameObject go)
	{
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		// DateTime's constructor takes 100-nanosecond ticks, so multiplying by 10000 reads
		// CurServerTime as milliseconds counted from DateTime.MinValue. For example, a value of
		// 1500 becomes 15,000,000 ticks, which is 1.5 seconds. The configured start and end times
		// are compared against this value, so they must be built on the same base.
		DateTime t = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (t >= serverCfg.MiJuanShopStartTime && t < serverCfg.MiJuanShopEndTime)
		{
			// The order is CloseUI, then AddCacheUIInfoToUI, then ShowUI, so the cached value for
			// 647 is registered before that UI is asked to open.
			UIManager.CloseUI(470, true, false, null, new object[0]);
			UIManager.AddCacheUIInfoToUI(647, 4);
			UIManager.ShowUI(647, null, new object[0]);
		}
		else
		{
			// Outside the window nothing is closed. The tips window stays open and only message
			// 1671001 is shown, the same message every jump handler uses.
			MessageTipManager.ShowTips(1671001, new object[0]);
		}
	}

	/// <summary>
	/// Same flow as JumpToMiJuan, but it checks the MiBao window and passes cached value 5. Both
	/// handlers open UI 647 and differ only in the config times checked and the value cached for
	/// it.
	/// </summary>
	private void JumpToMiBao(GameObject go)
	{
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		DateTime t = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (t >= serverCfg.MiBaoShopStartTime && t < serverCfg.MiBaoShopEndTime)
		{
			UIManager.CloseUI(470, true, false, null, new object[0]);
			UIManager.AddCacheUIInfoToUI(647, 5);
			UIManager.ShowUI(647, null, new object[0]);
		}
		else
		{
			MessageTipManager.ShowTips(1671001, new object[0]);
		}
	}

	/// <summary>
	/// Opens UI 652 without registering a cached value first, whereas JumpToXinWuDuiHuan registers
	/// 99 for the same UI before showing it.
	/// </summary>
	private void JumpToQiYuanBaoGe(GameObject go)
	{
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		DateTime t = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (t >= serverCfg.QiYuanBaoGeStartTime && t < serverCfg.QiYuanBaoGeEndTime)
		{
			UIManager.CloseUI(470, true, false, null, new object[0]);
			UIManager.ShowUI(652, null, new object[0]);
		}
		else
		{
			MessageTipManager.ShowTips(1671001, new object[0]);
		}
	}

	/// <summary>
	/// The window check uses the XinWuExchange start and end times, with an inclusive start and an
	/// exclusive end as in the other jump handlers.
	/// </summary>
	private void JumpToXinWuDuiHuan(GameObject go)
	{
		ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
		DateTime t = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		if (t >= serverCfg.XinWuExchangeStartTime && t < serverCfg.XinWuExchangeEndTime)
		{
			UIManager.CloseUI(470, true, false, null, new object[0]);
			UIManager.AddCacheUIInfoToUI(652, 99);
			UIManager.ShowUI(652, null, new object[0]);
		}
		else
		{
			MessageTipManager.ShowTips(1671001, new object[0]);
		}
	}

	/// <summary>
	/// Takes the last decimal digit of ChangeJobId as the stage. With stage 6 or more and level 690
	/// or more, stage 7 or more shows tip 98245. Stage 6 opens UI 243 when function 83 is open, and
	/// shows tip 37020 otherwise. Every path closes the tips window 470 first.
	/// </summary>
	private void ChangeJob7BtnOnClick(GameObject go)
	{
		// Worked cases at level 700: ChangeJobId 36 gives 6 and goes on to 243 or tip 37020, while
		// 47 gives 7 and shows 98245. ChangeJobId 36 at level 689, or 25 at any level, lands in
		// the else branch with tip 37020. A negative ChangeJobId gives a non-positive remainder in
		// C#, so it also reaches the else branch.
		if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= 6 && GameManager.gameManager.PlayerDataPool.AttrData.Level >= 690)
		{
			if (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10 >= 7)
			{
				UIManager.CloseUI(470, true, false, null, new object[0]);
				MessageTipManager.ShowTips(98245, new object[0]);
				return;
			}
			UIManager.CloseUI(470, true, false, null, new object[0]);
			// Only the stage-6 path consults CheckFunctionOpen(83). A closed function reuses tip
			// 37020, the same tip shown when the stage or level test fails.
			if (CheckFunctionOpen(83))
			{
				UIManager.ShowUI(243, null, new object[0]);
				return;
			}
			MessageTipManager.ShowTips(37020, new object[0]);
			return;
		}
		else
		{
			UIManager.CloseUI(470, true, false, null, new object[0]);
			MessageTipManager.ShowTips(37020, new object[0]);
			return;
		}
	}

	/// <summary>
	/// Each case writes the label text, replaces onClick with one handler and returns. Several
	/// types share a handler under different labels: JuHunCompose, JuHunProCompose,
	/// JuHunShengLingCompose and JuHunQiHun all bind OnComposeJuHunBtnClick. Several types also
	/// share a label key, such as 1662152 for DorveraHua, BenYuanQH, JieYuanQH and ShenShouQH, so
	/// the label alone does not identify the action. Types without a case here, such as EquipSplit
	/// or EquipDisplay, hit default and keep the label and handler from any earlier call.
	/// </summary>
	public void InitItemBtnList(EItemLeftBtnType tType)
	{
		switch (tType)
		{
		case EItemLeftBtnType.Type_DorveraHua:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662152, new object[0]);
			// Assigning to onClick, rather than adding with +=, replaces whatever delegate the
			// button held, so reusing this item for another type never leaves two handlers bound.
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.QiangHuaBtnOnClick);
			return;
		case EItemLeftBtnType.Type_XiangDorvera:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662153, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.XiangDorveraBtnOnClick);
			return;
		case EItemLeftBtnType.Type_QiLing:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662154, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.QiLingBtnOnClick);
			return;
		case EItemLeftBtnType.Type_XiLian:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662155, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.XiLianBtnOnClick);
			return;
		case EItemLeftBtnType.Type_Sell:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662127, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.SellBtnOnClick);
			return;
		case EItemLeftBtnType.Type_Abandon:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662130, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.AbandonBtnOnClick);
			return;
		case EItemLeftBtnType.Type_Auction:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662129, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.AuctionBtnOnClick);
			return;
		case EItemLeftBtnType.Type_BatchUsed:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662131, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.BatchUsedBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ItemXiangDorvera:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662153, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ItemXiangDorveraBtnOnClick);
			return;
		case EItemLeftBtnType.Type_Split:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662128, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.SplitBtnOnClick);
			return;
		case EItemLeftBtnType.Type_JuHunDecompose:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662133, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnDecomposeJuHunBtnClick);
			return;
		case EItemLeftBtnType.Type_JuHunCompose:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1672029, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnComposeJuHunBtnClick);
			return;
		case EItemLeftBtnType.Type_JuHunProCompose:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662135, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnComposeJuHunBtnClick);
			return;
		case EItemLeftBtnType.Type_JuHunUnEquip:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662137, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnUnEquipJuHunBtnClick);
			return;
		case EItemLeftBtnType.Type_JuHunEquip:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662158, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnEquipJuHunBtnClick);
			return;
		case EItemLeftBtnType.Type_JuHunSplit:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662138, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnSplitJuHunBtnClick);
			return;
		case EItemLeftBtnType.Type_JuHunLevelUp:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662157, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnLevelUpJuHunBtnClick);
			return;
		case EItemLeftBtnType.Type_BenYuanQH:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662152, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.BenYuanQHBtnOnClick);
			return;
		case EItemLeftBtnType.Type_BenYuanAuction:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662129, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.BenYuanAuctionBtnOnClick);
			return;
		// This case also drives the red point from m_SelectBenYuanItem: it is turned on when
		// BenYuanData.IsItemMaxLevel returns true and off otherwise. If m_RedPointObj is null, the
		// red point step is skipped and break leaves the switch, which ends the method just as the
		// other cases' return does.
		case EItemLeftBtnType.Type_BenYuanSJ:
		{
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662156, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.BenYuanSJBtnOnClick);
			if (this.m_RedPointObj != null)
			{
				if (GameManager.gameManager.PlayerDataPool.BenYuanData.IsItemMaxLevel(this.m_SelectBenYuanItem))
				{
					this.m_RedPointObj.SetActive(true);
					return;
				}
				this.m_RedPointObj.SetActive(false);
				return;
			}
			break;
		}
		case EItemLeftBtnType.Type_JieYuanQH:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662152, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.JieYuanQHBtnOnClick);
			return;
		case EItemLeftBtnType.Type_JieYuanAuction:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662129, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.JieYuanAuctionBtnOnClick);
			return;
		case EItemLeftBtnType.Type_JieYuanEquip:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662151, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.JieYuanEnEquipBtnOnClick);
			return;
		case EItemLeftBtnType.Type_JieYuanUnEquip:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662137, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.JieYuanUnEquipBtnOnClick);
			return;
		case EItemLeftBtnType.Type_JieYuanFenJie:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662133, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.JieYuanFenJieBtnOnClick);
			return;
		case EItemLeftBtnType.Type_JuHunShengLingCompose:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1672082, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnComposeJuHunBtnClick);
			return;
		case EItemLeftBtnType.Type_JuHunQiHun:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(85025, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnComposeJuHunBtnClick);
			return;
		case EItemLeftBtnType.Type_BenYuanSell:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662127, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.BenYuanSellBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ShowRuneLevelUpPanel:
		{
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662157, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ShowRuneLevelUpPanel);
			// GetIndexBylGuid maps m_SelectItem's ItemGuid to an index in RuneData, so
			// m_SelectItem must already refer to the rune shown. A negative index skips the
			// update, leaving the red point as it was last set. A non-negative index sets the red
			// point to CanLevelUp for that index.
			int levelUpIndex = GameManager.gameManager.PlayerDataPool.RuneData.GetIndexBylGuid(this.m_SelectItem.ItemGuid);
			if (levelUpIndex >= 0)
			{
				this.m_RedPointObj.SetActive(GameManager.gameManager.PlayerDataPool.RuneData.CanLevelUp(levelUpIndex));
			}
			return;
		}
		case EItemLeftBtnType.Type_RuneDemount:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662137, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.DemountRune);
			return;
		case EItemLeftBtnType.Type_SpecialRuneDemount:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662137, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.DemountSpecialRune);
			return;
		case EItemLeftBtnType.Type_ShowRuneJieUpPanel:
		{
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662156, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ShowRuneJieUpPanel);
			// Same lookup as the level-up case, but here the red point follows CanJieUp for the
			// found index, and a negative index again leaves it untouched.
			int jieUpIndex = GameManager.gameManager.PlayerDataPool.RuneData.GetIndexBylGuid(this.m_SelectItem.ItemGuid);
			if (jieUpIndex >= 0)
			{
				this.m_RedPointObj.SetActive(GameManager.gameManager.PlayerDataPool.RuneData.CanJieUp(jieUpIndex));
			}
			return;
		}
		case EItemLeftBtnType.Type_EquipRune:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662153, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ShowRuneEquip);
			return;
		case EItemLeftBtnType.Type_BaoShiHeCheng:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662132, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.BaoSheHeChengBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ShenShouEquip:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662151, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ShenShouEnEquipedBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ShenShouUnEquip:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662137, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ShenShouUnEquipedBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ShenShouQH:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662152, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ShenShouQHBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ShenShouSell:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662127, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ShenShouSellBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ShenShouAbandon:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662130, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ShenShouAbandonBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ZhanJiaEquip:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1150018, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ZhanJiaEquipedBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ZhanJiaUnEquip:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1150019, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ZhanJiaUnEquipedBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ZhanJiaTrain:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1150020, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ZhanJiaTrainBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ZhanJiaOpenHistroy:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(60000043, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ZhanJiaHistroyBtnOnClick);
			return;
		case EItemLeftBtnType.Type_ZhanJiaSell:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1150017, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ZhanJiaSellBtnOnClick);
			return;
		// This case binds the handler before setting the label. The two steps do not depend on
		// each other, so the order has no effect.
		case EItemLeftBtnType.Type_ZhanJiaAddHistroy:
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ZhanJiaAddHistoryBtnOnClick);
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1150022, new object[0]);
			return;
		case EItemLeftBtnType.Type_ZhanJiaRemoveHistroy:
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ZhanJiaRemoveHistoryBtnOnClick);
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(60000044, new object[0]);
			return;
		case EItemLeftBtnType.Type_ZhanJiaDecompose:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1150021, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ZhanJiaDecomposeBtnOnClick);
			return;
		case EItemLeftBtnType.Type_WarPetEquip:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662151, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.WarPetEquipedBtnOnClick);
			return;
		case EItemLeftBtnType.Type_WarPetUnEquip:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662137, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.WarPetUnEquipedBtnOnClick);
			return;
		case EItemLeftBtnType.Type_WarPetEquipStrengthen:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(30010006, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.WarPetEquipedStrengthenBtnOnClick);
			return;
		case EItemLeftBtnType.Type_WarPetEquipStarUpgrade:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(30010007, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.WarPetEquipedStarUpgradeBtnOnClick);
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Equipment counterpart of InitItemBtnList. Its first seven cases, DorveraHua through Auction,
	/// use the same label keys and handlers as there. EquipSplit, EquipDisplay, ShouHuUnDress and
	/// EquipStepUpChaiJie are handled only here. Any other type, including the JuHun, rune and
	/// ZhanJia types, falls to default and leaves the button as it was.
	/// </summary>
	public void InitEquipBtnList(EItemLeftBtnType tType)
	{
		switch (tType)
		{
		case EItemLeftBtnType.Type_DorveraHua:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662152, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.QiangHuaBtnOnClick);
			return;
		case EItemLeftBtnType.Type_XiangDorvera:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662153, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.XiangDorveraBtnOnClick);
			return;
		case EItemLeftBtnType.Type_QiLing:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662154, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.QiLingBtnOnClick);
			return;
		case EItemLeftBtnType.Type_XiLian:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662155, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.XiLianBtnOnClick);
			return;
		case EItemLeftBtnType.Type_Sell:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662127, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.SellBtnOnClick);
			return;
		case EItemLeftBtnType.Type_Abandon:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662130, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.AbandonBtnOnClick);
			return;
		case EItemLeftBtnType.Type_Auction:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662129, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.AuctionBtnOnClick);
			return;
		// EquipSplit uses label key 1662138, the same key InitItemBtnList gives JuHunSplit, but
		// binds EquipSplitBtnOnClick instead.
		case EItemLeftBtnType.Type_EquipSplit:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662138, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.EquipSplitBtnOnClick);
			return;
		case EItemLeftBtnType.Type_EquipDisplay:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662149, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.DisplayOnClick);
			return;
		case EItemLeftBtnType.Type_ShouHuUnDress:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662137, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.UnDressBtnOnClick);
			return;
		case EItemLeftBtnType.Type_EquipStepUpChaiJie:
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(4759, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.EquipStepUpChaiJieBtnOnClick);
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Sets the label through UIManager.SetLabel rather than writing m_Lab.text directly, and binds
	/// one warehouse handler per type. Three types share label key 1662134:
	/// ID_FuDaiWarehouse_GetOut, ID_Warehouse_GetOut and ID_Warehouse_OnRemove. Each of them binds
	/// a different handler. Unlisted types leave the button unchanged.
	/// </summary>
	public void InitWarehouseBtn(WarehouseBtnType tType)
	{
		switch (tType)
		{
		case WarehouseBtnType.ID_FuDaiWarehouse_GetOut:
			UIManager.SetLabel(this.m_Lab, StrDictionary.GetClientDictionaryString(1662134, new object[0]));
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.JuBaoGetOutItemBtnClick);
			return;
		case WarehouseBtnType.ID_Warehouse_GetOut:
			UIManager.SetLabel(this.m_Lab, StrDictionary.GetClientDictionaryString(1662134, new object[0]));
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.GetOutItemBtnClick);
			return;
		case WarehouseBtnType.ID_Warehouse_OnDonation:
			UIManager.SetLabel(this.m_Lab, StrDictionary.GetClientDictionaryString(1662140, new object[0]));
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnDonationBtnClick);
			return;
		case WarehouseBtnType.ID_Warehouse_OnExchange:
			UIManager.SetLabel(this.m_Lab, StrDictionary.GetClientDictionaryString(1662141, new object[0]));
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnExchangeBtnClick);
			return;
		case WarehouseBtnType.ID_Warehouse_OnAdd:
			UIManager.SetLabel(this.m_Lab, StrDictionary.GetClientDictionaryString(1662142, new object[0]));
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnAddWarehouseBtnClick);
			return;
		case WarehouseBtnType.ID_Warehouse_OnRemove:
			UIManager.SetLabel(this.m_Lab, StrDictionary.GetClientDictionaryString(1662134, new object[0]));
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnRemoveWarehouseBtnClick);
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Picks the first button for an item by testing, in order: collect mode, then a compoundable
	/// ClassID 6 item with bit 30 of FunctionOpen set, then an expired ActiveTime, then the wear
	/// requirement. The first test that matches binds the button and returns. So an expired item
	/// that is also compoundable, with that bit set, gets the compound button rather than renew.
	/// </summary>
	public void InitFirstEquipBtn(CItem vCItem, bool isCollect = false)
	{
		// Stored before any branch, so m_SelectItem refers to vCItem on every path, including
		// collect mode.
		this.m_SelectItem = vCItem;
		if (isCollect)
		{
			// Collect mode hands the whole setup to InitCollectEquipBtn and skips every check
			// below it.
			this.InitCollectEquipBtn(vCItem);
			return;
		}
		// GetBitFlag reads bit 30 of the FunctionOpen flags. The compound button appears only when
		// the item's table row has ClassID 6, CanCompound is true and that bit is set. If any one
		// of these fails, the method moves on to the expiry test.
		if (vCItem.GetCommonItemTab.ClassID == 6 && vCItem.GetCommonItemTab.CanCompound && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 30))
		{
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662153, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.ItemXiangDorveraBtnOnClick);
			return;
		}
		// An ActiveTime of -1 is excluded, so such items never take the renew path. Any other
		// value is compared directly with CurServerTime, so it must use the same time base. For
		// example, ActiveTime 1000 against server time 1001 shows renew, while 1001 against 1001
		// does not, since the test is strictly less.
		if (vCItem.ActiveTime != -1L && vCItem.ActiveTime < ServerTimeHelper.CurServerTime)
		{
			this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662150, new object[0]);
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.RenewBtnOnClick);
			return;
		}
		// The wear label 1662151 is set before the requirement test, so the dress and prompt paths
		// show the same text and differ only in the click action.
		this.m_Lab.text = StrDictionary.GetClientDictionaryString(1662151, new object[0]);
		// The player's MenPai plus ProcessingChangeJobLevel is compared with the item's
		// MenPaiRequire. With MenPai 2 and ProcessingChangeJobLevel 1, the sum is 3: against
		// MenPaiRequire 3 it qualifies and DressBtnOnClick is bound. Against MenPaiRequire 4 the
		// button binds PromptOnClick instead.
		if (Singleton<ObjManager>.GetInstance().MainPlayer.MenPai + GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel >= vCItem.GetCommonItemTab.MenPaiRequire)
		{
			UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.DressBtnOnClick);
			return;
		}
		UIEventListener.Get(this.m_Btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.PromptOnClick);
	}
}
