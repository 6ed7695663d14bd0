/*
 * Handles clicks on the action buttons of an item tips popup for several item families: bag items,
 * JuHun, JieSoul, JieYuan, BenYuan and TeZhi. Each handler reads the selection fields the rest of
 * the class fills (m_SelectItem, m_SelectJieYuanItem, m_SelectBenYuanItem, m_SelectTeZhiItem,
 * m_CommonData). It then does one of three things: sends a CG_ request to the server, writes a
 * value into GameManager.gameManager.PlayerDataPool, or opens a panel. Many handlers open a panel
 * through UIManager.ShowUI and fire a CEventManager event from the show callback. That way the
 * panel receives its setup data once the show call reports back. Most handlers also close the tips
 * popup with ClosePopUI or UIManager.CloseAllTipUI, though some skip this on an early return.
 */
using System;
using System.Collections.Generic;
using Framework.Managers;
using GameClient;
using Games;
using Games.Item;
using Games.LogicObj;
using GameTool.Forge_Begin;
using Shark;
using UnityEngine;

public partial class TipsBtnItem : ComponentBase
{
    /// <summary>
    /// The eight JieSoul handlers differ only in the JIESOULTYPE they store. Each one closes panels
    /// 470 and 471, shows panel 408, then stores the type in JieSoulSelectIndex before panel 415 is
    /// shown.
    /// </summary>
    public void JieSoulBtnOnClick_1(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        UIManager.CloseUI(470, true, false, null);
        UIManager.CloseUI(471, true, false, null);
        UIManager.ShowUI(408);
        // The index is written after panel 408 is shown and before panel 415 is shown, so panel
        // 415 finds the new value already in place when it opens.
        GameManager.gameManager.PlayerDataPool.JieSoulStoneData.JieSoulSelectIndex = (int)JIESOULTYPE.ATTACK;
        UIManager.ShowUI(415);
    }

    public void JieSoulBtnOnClick_2(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        UIManager.CloseUI(470, true, false, null);
        UIManager.CloseUI(471, true, false, null);
        UIManager.ShowUI(408);
        GameManager.gameManager.PlayerDataPool.JieSoulStoneData.JieSoulSelectIndex = (int)JIESOULTYPE.DEFENCE;
        UIManager.ShowUI(415);
    }

    public void JieSoulBtnOnClick_3(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        UIManager.CloseUI(470, true);
        UIManager.CloseUI(471, true);
        UIManager.ShowUI(408);
        GameManager.gameManager.PlayerDataPool.JieSoulStoneData.JieSoulSelectIndex = (int)JIESOULTYPE.CRIT;
        UIManager.ShowUI(415);
    }

    public void JieSoulBtnOnClick_4(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        UIManager.CloseUI(470, true);
        UIManager.CloseUI(471, true);
        UIManager.ShowUI(408);
        GameManager.gameManager.PlayerDataPool.JieSoulStoneData.JieSoulSelectIndex = (int)JIESOULTYPE.HP;
        UIManager.ShowUI(415);
    }

    public void JieSoulBtnOnClick_5(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        UIManager.CloseUI(470, true);
        UIManager.CloseUI(471, true);
        UIManager.ShowUI(408);
        GameManager.gameManager.PlayerDataPool.JieSoulStoneData.JieSoulSelectIndex = (int)JIESOULTYPE.CRITRATE;
        UIManager.ShowUI(415);
    }

    public void JieSoulBtnOnClick_6(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        UIManager.CloseUI(470, true);
        UIManager.CloseUI(471, true);
        UIManager.ShowUI(408);
        GameManager.gameManager.PlayerDataPool.JieSoulStoneData.JieSoulSelectIndex = (int)JIESOULTYPE.CRITDEF;
        UIManager.ShowUI(415);
    }

    public void JieSoulBtnOnClick_7(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        UIManager.CloseUI(470, true);
        UIManager.CloseUI(471, true);
        UIManager.ShowUI(408);
        GameManager.gameManager.PlayerDataPool.JieSoulStoneData.JieSoulSelectIndex = (int)JIESOULTYPE.EVADE;
        UIManager.ShowUI(415);
    }

    public void JieSoulBtnOnClick_8(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        UIManager.CloseUI(470, true);
        UIManager.CloseUI(471, true);
        UIManager.ShowUI(408);
        GameManager.gameManager.PlayerDataPool.JieSoulStoneData.JieSoulSelectIndex = (int)JIESOULTYPE.BLOCK;
        UIManager.ShowUI(415);
    }

    /// <summary>
    /// The four JieYuanCompound handlers differ only in the id (0 to 3) written to
    /// JieYuanData.CurrentItemId before panel 211 opens.
    /// </summary>
    public void JieYuanCompoundBtnOnClick_0(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        GameManager.gameManager.PlayerDataPool.JieYuanData.CurrentItemId = 0;
        // The tab-switch event is fired from the show callback rather than right after ShowUI.
        // This places it after the show request has completed, so the panel can switch to the
        // Jieyuan tab.
        UIManager.ShowUI(211, (bSync, vPavam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab,
                (int) EDiamondCompoundPanelActiveTab.EDiamondCompoundTab_Jieyuan);
        });
    }

    public void JieYuanCompoundBtnOnClick_1(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        GameManager.gameManager.PlayerDataPool.JieYuanData.CurrentItemId = 1;
        UIManager.ShowUI(211, (bSync, vPavam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab,
                (int) EDiamondCompoundPanelActiveTab.EDiamondCompoundTab_Jieyuan);
        });
    }

    public void JieYuanCompoundBtnOnClick_2(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        GameManager.gameManager.PlayerDataPool.JieYuanData.CurrentItemId = 2;
        UIManager.ShowUI(211, (bSync, vPavam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab,
                (int) EDiamondCompoundPanelActiveTab.EDiamondCompoundTab_Jieyuan);
        });
    }

    public void JieYuanCompoundBtnOnClick_3(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        ClosePopUI();
        GameManager.gameManager.PlayerDataPool.JieYuanData.CurrentItemId = 3;
        UIManager.ShowUI(211, (bSync, vPavam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab,
                (int) EDiamondCompoundPanelActiveTab.EDiamondCompoundTab_Jieyuan);
        });
    }

    /// <summary>
    /// Opens the panel whose id is parameter 0 of m_CommonData and passes parameter 1 as the show
    /// parameter. The callback casts the first returned parameter to int and forwards it in
    /// Event_OnOpenWorldServerUI. The popup is closed only after ShowUI has been called.
    /// </summary>
    public void OnYiLuoZhanJingBtnClick(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        UIManager.ShowUI(m_CommonData.GetUseParamList(0), (bool bSucc, object[] param) =>
        {
            // The cast to int throws if the panel returns no parameters or a non-integer first
            // value.
            CEventManager.Instance.FireEvent(EEventType.Event_OnOpenWorldServerUI, (int) param[0]);
        }, m_CommonData.GetUseParamList(1));
        ClosePopUI();
    }

    /// <summary>
    /// Asks the server to show the second-level password step for deleting a bag item. If panel 77
    /// is open, the selected item is first placed on its UIBagCtrl in
    /// m_curSelectCitemForLevel2PwdUnLock, so the selection is stored before the request is sent.
    /// </summary>
    public void AbandonBtnOnClick(GameObject go)
    {
        ClosePopUI();
        GameObject ui = UIManager.GetUIByUIInfo(77);
        if (ui != null)
        {
            UIBagCtrl bagCtrl = this.CheckAndAddComp<UIBagCtrl>(ui);
            if (bagCtrl != null)
            {
                bagCtrl.m_curSelectCitemForLevel2PwdUnLock = m_SelectItem;
            }
        }
        CG_Level2PwdShow opt = new CG_Level2PwdShow();
        opt.type = (int) OperLevel2Pwd.DEL_BAG;
        NetworkSystem.Instance.SendMessage(opt);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    /// <summary>
    /// Deletes the selected item through the main player. When more than one is stacked, it opens
    /// the batch popup in Delete mode with DeleteItem as the callback. Otherwise it deletes
    /// ItemCount items directly, for example 1 for a single item.
    /// </summary>
    private void AbandonItem()
    {
        ObjManager objManager = Singleton<ObjManager>.Instance;
        if (objManager == null)
            return;
        Obj_MainPlayer mainPlayer = objManager.MainPlayer;
        if (mainPlayer == null)
            return;
        if (m_SelectItem.ItemCount > 1)
        {
            PopBatchUsed.OpenPopBatchUsedUI(m_SelectItem, mainPlayer.DeleteItem, PopBatchUsed.BatchTipType.Delete);
        }
        else
        {
            mainPlayer.DeleteItem(m_SelectItem, m_SelectItem.ItemCount);
        }
    }

    /// <summary>
    /// Same password flow as AbandonBtnOnClick, but with the SAIL_ITEM operation. The popup is
    /// closed first. The method then stops silently in another world, or with tip 1662159 when the
    /// Flag_Auctoin bit of FunctionOpen is clear.
    /// </summary>
    private void AuctionBtnOnClick(GameObject go)
    {
        ClosePopUI();
        if (Utils.IsInOtherWorld())
            return;
        if (false == BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int) FunctionOpenFlag.Flag_Auctoin)) {
	        MessageTipManager.ShowTips(1662159);
	        return;
        }

        GameObject ui = UIManager.GetUIByUIInfo(77);
        if (ui != null)
        {
            UIBagCtrl bagCtrl = this.CheckAndAddComp<UIBagCtrl>(ui);
            if (bagCtrl != null)
            {
                bagCtrl.m_curSelectCitemForLevel2PwdUnLock = m_SelectItem;
            }
        }
        CG_Level2PwdShow opt = new CG_Level2PwdShow();
        opt.type = (int) OperLevel2Pwd.SAIL_ITEM;
        NetworkSystem.Instance.SendMessage(opt);
    }

    /// <summary>
    /// Opens panel 258, and its callback sends the selected item through Event_UpdateShouHuPanel.
    /// All pop UIs and this popup are closed right after the show request.
    /// </summary>
    private void RenewBtnOnClick(GameObject go)
    {
        UIManager.ShowUI(258, UpdateShouHuRenewUI);
        UIManager.Instance().CloseAllPopUI();
        ClosePopUI();
    }

    private void UpdateShouHuRenewUI(bool bSuccess, object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuPanel, m_SelectItem);
    }

    /// <summary>
    /// Equips the selected bag item on the main player. If the object manager or the main player is
    /// missing, it returns before ClosePopUI, so the popup stays open.
    /// </summary>
    private void DressBtnOnClick(GameObject go)
    {
        ObjManager objManager = Singleton<ObjManager>.Instance;
        if (null == objManager || null == objManager.MainPlayer)
            return;
        objManager.MainPlayer.EquipItemInBackPack(m_SelectItem);
        ClosePopUI();
    }

    /// <summary>
    /// Explains why the item cannot be used yet, by walking the tables from the item's
    /// MenPaiRequire to the change-job row, then its mission, then that mission's limit.
    /// </summary>
    private void PromptOnClick(GameObject go)
    {
        FB_ChangeJobBase data = FB_ChangeJobBaseProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.MenPaiRequire);
        if (null != data)
        {
            FB_MissionBase missionBase = FB_MissionBaseProvider.Instance.GetDataById(data.OpenMissionID);
            if (null != missionBase)
            {
                FB_MissionLimit missionLimit = FB_MissionLimitProvider.Instance.GetDataById(missionBase.LimitID);
                if (null != missionLimit)
                {
                    // The tip takes the limit's LowLevel and MenPaiRequire modulo 10. For example,
                    // a MenPaiRequire of 23 passes 3.
                    MessageTipManager.ShowTips(11662, missionLimit.LowLevel, m_SelectItem.GetCommonItemTab.MenPaiRequire % 10);
                }
            }
            else
            {
                MessageTipManager.ShowTips(11668);
            }
        }
        ClosePopUI();
    }

    private void UnDressBtnOnClick(GameObject go)
    {
        ObjManager objManager = Singleton<ObjManager>.Instance;
        if (null == objManager || null == objManager.MainPlayer)
            return;
        objManager.MainPlayer.UnEquipedEquip(m_SelectItem);
        ClosePopUI();
    }

    /// <summary>
    /// Shares the item in chat by guid and display name, then closes every pop UI as well as this
    /// popup.
    /// </summary>
    private void DisplayOnClick(GameObject go)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_ChatShowEquip, m_SelectItem.ItemGuid, m_SelectItem.GetName());
        UIManager.Instance().CloseAllPopUI();
        ClosePopUI();
    }

    /// <summary>
    /// Caches the Qiling tab for panel 49 before showing it, so the panel can open on that tab. The
    /// callback then sends the item guid through Event_UsedBtnOpt_QiLing_Set0.
    /// </summary>
    private void QiLingBtnOnClick(GameObject vObj)
    {
        UIManager.AddCacheUIInfoToUI(49, (int) EDiamondShowPanelActiveTab.ED_Qiling);
        UIManager.ShowUI(49, (b, param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UsedBtnOpt_QiLing_Set0, m_SelectItem.ItemGuid);
        });
        ClosePopUI();
    }

    /// <summary>
    /// The three JuHun request handlers below share one pattern: play sound 22021, send the request
    /// only if JuHunData allows it, and close all tips either way. Decompose checks by item id and
    /// sends a one-element guid list. Equip and unequip check by guid and send that single guid.
    /// </summary>
    public void OnDecomposeJuHunBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (GameManager.gameManager.PlayerDataPool.JuHunData.CanDecomposeJuHun(m_SelectItem.ItemId))
        {
            CG_DecomposeJuHun_Ask opt = new CG_DecomposeJuHun_Ask();
            opt.List.Add(m_SelectItem.ItemGuid);
            NetworkSystem.Instance.SendMessage(opt);
        }
        UIManager.CloseAllTipUI();
    }

    public void OnEquipJuHunBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (GameManager.gameManager.PlayerDataPool.JuHunData.CanEquipJuHunData(m_SelectItem.ItemGuid))
        {
            CG_EquipJuHun_Ask opt = new CG_EquipJuHun_Ask();
            opt.Guid = m_SelectItem.ItemGuid;
            NetworkSystem.Instance.SendMessage(opt);
        }
        UIManager.CloseAllTipUI();
    }

    public void OnUnEquipJuHunBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (GameManager.gameManager.PlayerDataPool.JuHunData.CanUnEquipJuHun(m_SelectItem.ItemGuid))
        {
            CG_UnEquipJuHun_Ask opt = new CG_UnEquipJuHun_Ask();
            opt.Guid = m_SelectItem.ItemGuid;
            NetworkSystem.Instance.SendMessage(opt);
        }
        UIManager.CloseAllTipUI();
    }

    /// <summary>
    /// Returns the CompoundID of the last entry in ListData whose requirement list contains nId, or
    /// -1 when no entry matches. The break leaves only the inner loop, so later entries are still
    /// scanned. For example, if compounds 10 and 20 both list nId, the result is 20.
    /// </summary>
    public int GetGotoComposeId(int nId)
    {
        int nComposeId = -1;
        List<FB_ItemCompoundBase> listData = FB_ItemCompoundBaseProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            for (int j = 0; j < listData[i].RequireIDListLength; j++)
            {
                // The >= 0 test is redundant for a non-negative nId. It only matters in that a
                // negative nId can never match.
                if (listData[i].GetRequireIDList(j) >= 0 && listData[i].GetRequireIDList(j) == nId)
                {
                    nComposeId = listData[i].CompoundID;
                    break;
                }
            }
        }
        return nComposeId;
    }

    /// <summary>
    /// The compose id is computed before the panel opens and captured by the callback. The callback
    /// stores it (possibly -1) in InlayData.CurrentItemId, then switches panel 211 to the Inlay
    /// tab.
    /// </summary>
    public void OnComposeJuHunBtnClick(GameObject go)
    {
        int nComposeId = GetGotoComposeId(m_SelectItem.ItemId);
        UIManager.ShowUI(211, (bSucc, param) =>
        {
            GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = nComposeId;
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab,
                (int) EDiamondCompoundPanelActiveTab.EDiamondCompoundTab_Inlay);
        });
        UIManager.CloseAllTipUI();
    }

    /// <summary>
    /// Does not open a panel itself. It fires Event_ShowJuHunLevelUpPanel with the item guid, and
    /// whichever component handles that event shows the level-up view.
    /// </summary>
    public void OnLevelUpJuHunBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowJuHunLevelUpPanel, m_SelectItem.ItemGuid);
        UIManager.CloseAllTipUI();
    }

    /// <summary>
    /// Builds a confirmation text for splitting a JuHun and opens an OK/Cancel box, whose OK button
    /// calls SplitJuHun with the item guid. The compound row, the item's own row and the row for
    /// requirement 0 must all exist. If any is missing, the method returns before CloseAllTipUI.
    /// </summary>
    public void OnSplitJuHunBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (GameManager.gameManager.PlayerDataPool.JuHunData.CanSplitJuHun(m_SelectItem.ItemId))
        {
            FB_ItemCompoundBase compoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_SelectItem.ItemId);
            if (compoundBase == null)
                return;
            FB_CommonItem selfItem = FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId);
            if (selfItem == null)
                return;
            string title = StrDictionary.GetClientDictionaryString(85004);
            int requireOne = compoundBase.GetRequireIDList(1);
            string content = null;
            FB_CommonItem requireTwoItem = FB_CommonItemProvider.Instance.GetDataById(compoundBase.GetRequireIDList(0));
            if (requireTwoItem == null)
            {
                return;
            }
            // There are three text variants. A positive WuHunCostType selects 85024, which adds an
            // elixir cost. Otherwise a positive requirement 1 selects 85005, which names three
            // items. Otherwise 85002 is used.
            if (compoundBase.WuHunCostType > 0)
            {
                content = StrDictionary.GetClientDictionaryString(85024, 
                ChatTool.SetTextColor(ColorManager.ItemQualityColor[selfItem.Quality], selfItem.Name), 
                ChatTool.SetTextColor(ColorManager.ItemQualityColor[requireTwoItem.Quality], requireTwoItem.Name), 
                compoundBase.CostType == (int)GoldType.GOLD_BIND ? compoundBase.CostValue : 0,
                compoundBase.CostType == (int)GoldType.GOLD ? compoundBase.CostValue : 0,
                compoundBase.WuHunCostType == (int)GoldType.ELIXIR ? compoundBase.WuHunCostValue : 0,
                GameManager.gameManager.PlayerDataPool.JuHunData.GetJuHunComposeExp(m_SelectItem.ItemId, m_SelectItem.WuHunLvl));
            }
            else if (requireOne > 0)
            {
                FB_CommonItem requireOneItem = FB_CommonItemProvider.Instance.GetDataById(requireOne);
                if (requireOneItem == null)
                {
                    return;
                }
                content = StrDictionary.GetClientDictionaryString(85005, 
                ChatTool.SetTextColor(ColorManager.ItemQualityColor[selfItem.Quality], selfItem.Name), 
                ChatTool.SetTextColor(ColorManager.ItemQualityColor[requireTwoItem.Quality], requireTwoItem.Name), 
                ChatTool.SetTextColor(ColorManager.ItemQualityColor[requireOneItem.Quality], requireOneItem.Name),
                compoundBase.CostType == (int)GoldType.GOLD_BIND ? compoundBase.CostValue : 0,
                compoundBase.CostType == (int)GoldType.GOLD ? compoundBase.CostValue : 0,
                GameManager.gameManager.PlayerDataPool.JuHunData.GetJuHunComposeExp(m_SelectItem.ItemId, m_SelectItem.WuHunLvl));
            }
            else
            {
                content = StrDictionary.GetClientDictionaryString(85002, 
                ChatTool.SetTextColor(ColorManager.ItemQualityColor[selfItem.Quality], selfItem.Name), 
                ChatTool.SetTextColor(ColorManager.ItemQualityColor[requireTwoItem.Quality], requireTwoItem.Name),
                compoundBase.CostType == (int)GoldType.GOLD_BIND ? compoundBase.CostValue : 0,
                compoundBase.CostType == (int)GoldType.GOLD ? compoundBase.CostValue : 0,
                GameManager.gameManager.PlayerDataPool.JuHunData.GetJuHunComposeExp(m_SelectItem.ItemId, m_SelectItem.WuHunLvl));
            }
            MessageBoxLogic.OpenOKCancelBox(content, title, SplitJuHun, null, m_SelectItem.ItemGuid);
        }
        UIManager.CloseAllTipUI();
    }

    /// <summary>
    /// Box callback: unboxes the parameter given to OpenOKCancelBox as a long guid and sends the
    /// split request. Any other boxed type makes the cast throw.
    /// </summary>
    public void SplitJuHun(object obj)
    {
        CG_SplitJuHun opt = new CG_SplitJuHun();
        opt.Guid = (long) obj;
        NetworkSystem.Instance.SendMessage(opt);
    }

    /// <summary>
    /// JieYuan equip and unequip both do nothing unless a JieYuan item is selected. That includes
    /// the sound and closing the popup.
    /// </summary>
    private void JieYuanEnEquipBtnOnClick(GameObject vObj)
    {
        if (m_SelectJieYuanItem != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            CG_EquipJieYuan_Ask opt = new CG_EquipJieYuan_Ask();
            opt.Guid = m_SelectJieYuanItem.Guid;
            NetworkSystem.Instance.SendMessage(opt);
            ClosePopUI();
        }
    }

    private void JieYuanUnEquipBtnOnClick(GameObject vObj)
    {
        if (m_SelectJieYuanItem != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            CG_UnEquipJieYuan_Ask opt = new CG_UnEquipJieYuan_Ask();
            opt.Guid = m_SelectJieYuanItem.Guid;
            NetworkSystem.Instance.SendMessage(opt);
            ClosePopUI();
        }
    }

    /// <summary>
    /// Closes the popup before the checks, so it closes even when the method stops early. If the
    /// GongFengXuan mission flag is set, panel 491 is shown instead of the auction panel 107.
    /// </summary>
    private void JieYuanAuctionBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ClosePopUI();
        if (Utils.IsInOtherWorld())
            return;
	    if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MissIdGongFengXuan))
	    {
		    UIManager.ShowUI(491);
		    return;
	    }

        UIManager.ShowUI(107, (bSynnc, vParam) =>
        {
            // The item is sent as object together with the Jieyuan auction type, so the sale panel
            // knows which kind of item it receives.
            CEventManager.Instance.FireEvent<object, EAuctionItemType>(EEventType.Event_JumpWantSaleUIStep0, m_SelectJieYuanItem, EAuctionItemType.EAuctionItemType_Jieyuan);
        });
    }

    private void JieYuanQHBtnOnClick(GameObject vObj)
    {
        if (m_SelectJieYuanItem != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            FB_JieYuanBase jieYuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(m_SelectJieYuanItem.Id);
            if (jieYuanBase != null)
            {
                // The item's Component from its JieYuanBase row is stored for panel 413 before
                // that panel is shown. If the row is missing, nothing happens and the popup stays
                // open.
                GameManager.gameManager.PlayerDataPool.JieYuanData.LevelUpSelectComponent = jieYuanBase.Component;
                UIManager.ShowUI(413);
                ClosePopUI();
            }
        }
    }

    /// <summary>
    /// Decides whether decomposing needs a confirmation. A Component of 0 or a Quality below 4
    /// sends the request at once. Quality 4 and above closes panel 409 and all tips, diverts to
    /// panel 491 when the GongFengXuan flag is set, and otherwise asks for confirmation.
    /// </summary>
    private void JieYuanFenJieBtnOnClick(GameObject vObj)
    {
        if (m_SelectJieYuanItem != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            FB_JieYuanBase jieYuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(m_SelectJieYuanItem.Id);
            if (jieYuanBase == null)
                return;
            if (jieYuanBase.Component == 0)
            {
                SendJieYuanDecomposeMsg();
            }
            else
            {
                if (jieYuanBase.Quality >= 4)
                {
                    UIManager.CloseUI(409, true);
                    UIManager.CloseAllTipUI();
	                if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MissIdGongFengXuan))
                    {
                        UIManager.ShowUI(491);
                        return;
                    }
                    // The name is wrapped in the quality color and closed with NGUI's [-] tag.
                    // When a suit row exists, the suit name is put before the item name.
                    string itemName = "";
                    FB_JieYuanSuitInfo suitInfo = FB_JieYuanSuitInfoProvider.Instance.GetDataById(jieYuanBase.SuitId);
                    if (suitInfo == null)
                    {
                        itemName = string.Format("{0}{1}[-]", ColorManager.ItemQualityColor[jieYuanBase.Quality],
                            jieYuanBase.Name);
                    }
                    else
                    {
                        itemName = string.Format("{0}{1}[-]", ColorManager.ItemQualityColor[jieYuanBase.Quality],
                            suitInfo.Name + jieYuanBase.Name);
                    }
                    MessageBoxLogic.OpenOKCancelBox(
                        StrDictionary.GetClientDictionaryString(25500,
                            itemName), "",
                        SendJieYuanDecomposeMsg, null);
                    return;
                }
                else
                {
                    SendJieYuanDecomposeMsg();
                }
            }
        }
    }

    /// <summary>
    /// Re-checks the selection because it also runs later as the confirmation box callback. It
    /// sends a one-element guid list.
    /// </summary>
    void SendJieYuanDecomposeMsg()
    {
        if (m_SelectJieYuanItem != null)
        {
            List<long> guid = new List<long>();
            guid.Add(m_SelectJieYuanItem.Guid);
            CG_DecomposeJieYuan_Ask optMsg = new CG_DecomposeJieYuan_Ask();
            optMsg.List.AddRange(guid);
            NetworkSystem.Instance.SendMessage(optMsg);
        }
    }

    /// <summary>
    /// Sets the label text and rebinds m_Btn for the BenYuan item's equip state. Because onClick is
    /// assigned rather than added to, repeated calls replace the handler instead of stacking
    /// handlers.
    /// </summary>
    public void InitBenYuanRightBtn(bool bIsEquiped)
    {
        if (bIsEquiped)
        {
            m_Lab.text = StrDictionary.GetClientDictionaryString(1662137);
            UIEventListener.Get(m_Btn.gameObject).onClick = BenYuanUnEquipBtnOnClick;
        }
        else
        {
            m_Lab.text = StrDictionary.GetClientDictionaryString(1662151);
            UIEventListener.Get(m_Btn.gameObject).onClick = BenYuanEnEquipBtnOnClick;
        }
    }

    public void BenYuanEnEquipBtnOnClick(GameObject vObj)
    {
        CG_EquipBenYuan msg = new CG_EquipBenYuan();
        msg.Guid = m_SelectBenYuanItem.Guid;
        NetworkSystem.Instance.SendMessage(msg);
        ClosePopUI();
    }

    public void BenYuanUnEquipBtnOnClick(GameObject vObj)
    {
        CG_UnEquipBenYuan msg = new CG_UnEquipBenYuan();
        msg.Guid = m_SelectBenYuanItem.Guid;
        NetworkSystem.Instance.SendMessage(msg);
        ClosePopUI();
    }

    /// <summary>
    /// Step-up and strengthen first close panels 368 and 369. They then open panel 373 or 371,
    /// whose show callback fires the matching init event with the selected BenYuan item.
    /// </summary>
    public void BenYuanSJBtnOnClick(GameObject vObj)
    {
        UIManager.CloseUI(368, true);
        UIManager.CloseUI(369, true);
        UIManager.ShowUI(373, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BenYuanStepUpInit, m_SelectBenYuanItem);
        });
        ClosePopUI();
    }

    public void BenYuanQHBtnOnClick(GameObject vObj)
    {
        UIManager.CloseUI(368, true);
        UIManager.CloseUI(369, true);
        UIManager.ShowUI(371, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_BenYuanQiangHuaInit, m_SelectBenYuanItem);
        });
        ClosePopUI();
    }

    /// <summary>
    /// Unlike the JieYuan auction path, this has no sound and no GongFengXuan check. It closes the
    /// popup, stops in another world, and otherwise sends the item to panel 107 as a Benyuan
    /// auction item.
    /// </summary>
    public void BenYuanAuctionBtnOnClick(GameObject vObj)
    {
        ClosePopUI();
        if (Utils.IsInOtherWorld())
            return;
        UIManager.ShowUI(107, (bSynnc, vParam) =>
        {
            CEventManager.Instance.FireEvent<object, EAuctionItemType>(EEventType.Event_JumpWantSaleUIStep0, m_SelectBenYuanItem, EAuctionItemType.EAuctionItemType_Benyuan);
        });
    }

    /// <summary>
    /// Closes the popup and panels 368 and 369, then sends a one-guid sell request only when a
    /// BenYuan item is selected.
    /// </summary>
    public void BenYuanSellBtnOnClick(GameObject vObj)
    {
        ClosePopUI();
        UIManager.CloseUI(368, true);
        UIManager.CloseUI(369, true);
        if (m_SelectBenYuanItem != null)
        {
            CG_BenYuanSell_Ask item = new CG_BenYuanSell_Ask();
            item.SellList.Add(m_SelectBenYuanItem.Guid);
            NetworkSystem.Instance.SendMessage(item);
        }
    }

    bool CheckTeZhiQHRedPoint()
    {
        FB_XingHunItemBase itemData = FB_XingHunItemBaseProvider.Instance.GetDataById(m_SelectTeZhiItem.Id);
        if (itemData == null)
            return false;
        int teZhiLevel = 0;
        SMDTeZhiStrengthenData dataByComponent = GameManager.gameManager.PlayerDataPool.XingHunData.GetTeZhiStrengthenDataByComponent(itemData.Component);
        if (dataByComponent == null)
        {
            teZhiLevel = 0;
        }
        else
        {
            teZhiLevel = dataByComponent.Level;
        }
        FB_XingHunTeZhiLevelUp teZhiData = FB_XingHunTeZhiLevelUpProvider.Instance.GetDataById(itemData.Component * 1000 + teZhiLevel);
        if (teZhiData == null)
            return false;
        if (teZhiLevel < itemData.MaxLevel)
        {
            int teZhiPoint = GameManager.gameManager.PlayerDataPool.XingHunData.TeZhiPoint;
            int cost = teZhiData.MoneyCost;
            return false;
        }
        return false;
    }

    /// <summary>
    /// TeZhi equip and unequip go through XingHunData with the item guid instead of building a
    /// network message here.
    /// </summary>
    public void TeZhiEnEquipBtnOnClick(GameObject vObj)
    {
        ClosePopUI();
        GameManager.gameManager.PlayerDataPool.XingHunData.EquipTeZhiItem(m_SelectTeZhiItem.Guid);
    }

    public void TeZhiUnEquipBtnOnClick(GameObject vObj)
    {
        ClosePopUI();
        GameManager.gameManager.PlayerDataPool.XingHunData.UnEquipTeZhiItem(m_SelectTeZhiItem.Guid);
    }

    /// <summary>
    /// Opens panel 431 without passing the selected item, so that panel has to take its own
    /// selection.
    /// </summary>
    public void TeZhiFenJieBtnOnClick(GameObject vObj)
    {
        ClosePopUI();
        UIManager.ShowUI(431);
    }

    public void TeZhiQHBtnOnClick(GameObject vObj)
    {
        ClosePopUI();
        UIManager.ShowUI(430,
            (bSync, vParam) => { CEventManager.Instance.FireEvent(EEventType.Event_InitTeZhiQiangHua, m_SelectTeZhiItem); });
    }

    public void XingHunZhanSHiBtnOnClick(GameObject vObj)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_ChatShowItem, m_SelectItem.ItemId, m_SelectItem.GetName());
        UIManager.Instance().CloseAllPopUI();
        ClosePopUI();
    }

    /// <summary>
    /// Runs only when the function is open and the item has a CommonItem row. It then closes the
    /// popup and fires the unlock event with no payload.
    /// </summary>
    private void EquipQuickChangePanelBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
            return;
        FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId);
        if (itemData == null)
            return;
        ClosePopUI();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateEquipQuickChangeItemUnlock);
    }

    /// <summary>
    /// Switches the button background between sprites, for the first button and for the others.
    /// </summary>
    public void SetFirstBtnBg()
    {
        m_Sprite.spriteName = "1_public_Tab_1";
    }

    public void SetCommonBtnBg()
    {
        m_Sprite.spriteName = "1_public_Tab_0";
    }

    /// <summary>
    /// The two LingGang handlers share the same checks. They cache the Decomposition or Training
    /// tab for panel 497 before showing it, so the panel opens on that tab.
    /// </summary>
    private void OnLingGangFenJieBtnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
            return;
        FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId);
        if (itemData == null)
            return;
        ClosePopUI();
        UIManager.AddCacheUIInfoToUI(497, (int)DreamWorldPanelActiveTab.Decomposition);
        UIManager.ShowUI(497);
    }
    
    private void OnLingGangTrainBtnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
            return;
        FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId);
        if (itemData == null)
            return;
        ClosePopUI();
        UIManager.AddCacheUIInfoToUI(497, (int)DreamWorldPanelActiveTab.Training);
        UIManager.ShowUI(497);
    }
}
