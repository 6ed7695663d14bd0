/*
 * Click handlers for the action buttons on an item tip; each one acts on the selected item held in
 * m_SelectItem or m_CommonData. Most handlers first pass a function-open check, then close the
 * tip, then open a target window. Tab or item choices are handed to the target in one of two ways:
 * by caching a value with UIManager before ShowUI, or by setting PlayerDataPool fields and firing
 * CEventManager events inside the ShowUI callback. A few handlers instead send a network request
 * or only fire an event to a window that is already open.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public partial class TipsBtnItem : ComponentBase
{
    /// <summary>
    /// Config-driven use of a bag-treasure item, chosen by cfg.BagType. Items with no
    /// FB_BagTreasure row do nothing at all, not even closing the tip.
    /// </summary>
    private void GiftsOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundCondition.LingChong);
        Shark.FB_BagTreasure cfg = FB_BagTreasureProvider.Instance.GetDataById(m_SelectItem.ItemId);
        if (null != cfg)
        {
            // The level check runs before CloseAllTipUI, so a player below MinLevelRequire keeps
            // the tip open and sees tip 11618.
            if (m_SelectItem.GetCommonItemTab.MinLevelRequire > GameManager.gameManager.PlayerDataPool.AttrData.Level)
            {
                MessageTipManager.ShowTips(11618);
                return;
            }
            // Tips are closed before the switch, so a BagType outside 1, 2, 3, 4 and 101 closes
            // the tip and does nothing else.
            UIManager.CloseAllTipUI();
            switch (cfg.BagType)
            {
                // Types 1, 3 and 101 are handled by the server: only the item id is sent, and the
                // tip UI closes at once, without waiting for a reply.
                case 1:
                case 3:
                case 101:
                    {
                        Shark.CG_BagTreasure_Ask message = new Shark.CG_BagTreasure_Ask();
                        message.ItemId = m_SelectItem.ItemId;
                        Shark.NetworkSystem.Instance.SendMessage(message);
                    }
                    break;
                case 2:
                    // For types 2 and 4, the panel learns its item from the event fired in the
                    // open callback, not from a parameter of ShowUI.
                    UIManager.ShowUI(UIInfo.BaoWuGiftDescripPanel, InitSelectGiftPanel);
                    break;
                case 4:
                    UIManager.ShowUI(UIInfo.BaoWuBuyPanel, InitBuyGiftPanel);
                    break;
            }
        }
    }

    /// <summary>
    /// Both panel callbacks ignore bSuccess and read m_SelectItem when the callback runs, not when
    /// the button was clicked.
    /// </summary>
    void InitBuyGiftPanel(bool bSuccess, object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_InitBuyGiftPanel, m_SelectItem.ItemId);
    }
    void InitSelectGiftPanel(bool bSuccess, object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_InitSelectGiftPanel, m_SelectItem.ItemId);
    }
    /// <summary>
    /// Use parameter 0 is both stored as CurGodEngineryId and passed to ArtifactUILogic.OnOpenUI.
    /// Parameter 1 is stored as the quality, so both values are set before the window opens.
    /// </summary>
    private void ShenBingBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.CurGodEngineryId = m_CommonData.GetUseParamList(0);
        
        GameManager.gameManager.PlayerDataPool.CurGodEngineryItemQuality = m_CommonData.GetUseParamList(1);
        UIManager.ShowUI(UIInfo.ArtifactUI, ArtifactUILogic.OnOpenUI, m_CommonData.GetUseParamList(0));
        ClosePopUI();
    }

    /// <summary>
    /// Looks up the equipment slot index by the item's GUID and stores it in
    /// CurXiLianStrengthenEquip. It then opens ItemUpStarUI on the StarUp page, passing the page
    /// both as cached UI info and as the show parameter.
    /// </summary>
    private void QiangHuaBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen((int)Shark.EFunctionID.XuWei))
        {
            return;
        }
        int idx = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(m_SelectItem.ItemGuid);
        GameManager.gameManager.PlayerDataPool.CurXiLianStrengthenEquip = idx;
        UIManager.AddCacheUIInfoToUI(UIInfo.ItemUpStarUI, (int)EQuipHandleUIType.StarUp);
        UIManager.ShowUI(UIInfo.ItemUpStarUI, SelectTattooTag, (int)EQuipHandleUIType.StarUp);
        ClosePopUI();
    }

    /// <summary>
    /// Same flow as QiangHuaBtnOnClick, but it is gated on EFunctionID.XiLian and opens the Refine
    /// page.
    /// </summary>
    private void XiLianBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen((int)Shark.EFunctionID.XiLian))
        {
            return;
        }
        int idx = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(m_SelectItem.ItemGuid);
        GameManager.gameManager.PlayerDataPool.CurXiLianStrengthenEquip = idx;
        UIManager.AddCacheUIInfoToUI(UIInfo.ItemUpStarUI, (int)EQuipHandleUIType.Refine);
        UIManager.ShowUI(UIInfo.ItemUpStarUI, SelectTattooTag, (int)EQuipHandleUIType.Refine);
        ClosePopUI();
    }

    /// <summary>
    /// Opens the Refine page without setting CurXiLianStrengthenEquip, so the window sees whatever
    /// index an earlier handler left there.
    /// </summary>
    private void ItemXiLianBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        UIManager.AddCacheUIInfoToUI(UIInfo.ItemUpStarUI, (int)EQuipHandleUIType.Refine);
        UIManager.ShowUI(UIInfo.ItemUpStarUI, SelectTattooTag, (int)EQuipHandleUIType.Refine);
        ClosePopUI();
    }

    private void XunBaoBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        UIManager.ShowUI(UIInfo.TreasureHuntMainUI, null);
        ClosePopUI();
    }

    /// <summary>
    /// Rune treasure hunt opens only when mission data EMissionDataId_RuneNum is at least 101. Both
    /// branches then close all tips, not only the popup.
    /// </summary>
    private void RuneXunbaoBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        var value = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)Shark.EMissionDataId.EMissionDataId_RuneNum);
        if (value >= 101)
        {
            // Inside the callback, the hunt type is cached before Event_SwitchPanel fires, so the
            // open window can read the cached type when it handles the event.
            UIManager.ShowUI(UIInfo.TreasureHuntMainUI, (bSync, vParam) =>
            {
                UIManager.AddCacheUIInfo((int)ETreasureHuntType.Rune);
                CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
            });
        }
        else
        {
            MessageTipManager.ShowTips(1662125);
        }
        UIManager.CloseAllTipUI();
    }

    private void EquipXunBaoBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        // The same cache-then-switch pattern is used by every treasure-hunt handler below; only
        // the ETreasureHuntType value differs.
        UIManager.ShowUI(UIInfo.TreasureHuntMainUI, (bSync, vParam) =>
        {
            UIManager.AddCacheUIInfo((int)ETreasureHuntType.Equipment);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        });
        ClosePopUI();
    }

    private void ShenpuXunBaoBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        UIManager.ShowUI(UIInfo.TreasureHuntMainUI, (bSync, vParam) =>
        {
            UIManager.AddCacheUIInfo((int)ETreasureHuntType.SacredPrint);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        });
        ClosePopUI();
    }

    private void ChaoFanXunBaoBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        UIManager.ShowUI(UIInfo.TreasureHuntMainUI, (bSync, vParam) =>
        {
            UIManager.AddCacheUIInfo((int)ETreasureHuntType.ChangeSchool);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        });
        ClosePopUI();
    }

    private void HuaShenXunBaoBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        UIManager.ShowUI(UIInfo.TreasureHuntMainUI, (bSync, vParam) =>
        {
            UIManager.AddCacheUIInfo((int)ETreasureHuntType.Transfiguration);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        });
        ClosePopUI();
    }

    private void LingBaoXunBaoBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        UIManager.ShowUI(UIInfo.TreasureHuntMainUI, (bSync, vParam) =>
        {
            UIManager.AddCacheUIInfo((int)ETreasureHuntType.Talisman);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        });
        ClosePopUI();
    }

    private void ZhanHunXunBaoBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        UIManager.ShowUI(UIInfo.TreasureHuntMainUI, (bSync, vParam) =>
        {
            UIManager.AddCacheUIInfo((int)ETreasureHuntType.Honor);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        });
        ClosePopUI();
    }

    /// <summary>
    /// Opens the wishing-star window only inside the server-configured window, with no
    /// function-open check.
    /// </summary>
    private void WishStarBtnOnClick(GameObject vObj)
    {
        ServerConfig config = GameManager.gameManager.ServerCfg;

        // DateTime(long) takes 100-nanosecond ticks counted from 0001-01-01, so multiplying by
        // 10000 reads CurServerTime as milliseconds on that scale. For example, 1000 ms becomes
        // 10,000,000 ticks, which is one second.
        System.DateTime curTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000);

        if (Utils.IsInOtherWorld(true))
        {
            return;
        }

        // The window is half-open: a time equal to StarWishStartTime passes, while a time equal to
        // StarWishEndTime shows tip 30005014.
        if (curTime >= config.StarWishStartTime && curTime < config.StarWishEndTime)
        {
            UIManager.ShowUI(UIInfo.WishingStarUI, null);
            UIManager.CloseAllTipUI();
        }
        else
        {
            MessageTipManager.ShowTips(30005014);
        }
    }

    private void VipProbationOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        UIManager.ShowUI(UIInfo.VipProbationUI, null);
        UIManager.CloseAllTipUI();
    }

    /// <summary>
    /// The rune handlers from here through ShowRuneEquip have no function-open check. They only
    /// fire an event for a rune window that is expected to be listening, then close all tips.
    /// </summary>
    private void ShowRuneLevelUpPanel(GameObject vObj)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_RuneShowLevelUpPanenl);
        UIManager.CloseAllTipUI();
    }

    private void DemountRune(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundCondition.WuXian);
        CEventManager.Instance.FireEvent(EEventType.Event_RuneDemount);
        UIManager.CloseAllTipUI();
    }

    /// <summary>
    /// Tips close before the null checks, so an item with no FB_RuneAttr row closes the tip without
    /// sending anything. The request carries only the rune type, not the item id or GUID.
    /// </summary>
    private void DemountSpecialRune(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundCondition.WuXian);
        UIManager.CloseAllTipUI();
        if (m_SelectItem == null)
        {
            return;
        }
        var cfg = FB_RuneAttrProvider.Instance.GetDataById(m_SelectItem.ItemId);
        if (cfg == null)
        {
            return;
        }
        Shark.CG_DemountSpecialRune_Ask req = new Shark.CG_DemountSpecialRune_Ask();
        req.Type = cfg.RuneType;
        Shark.NetworkSystem.Instance.SendMessage(req);
    }

    private void ShowRuneJieUpPanel(GameObject vObj)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_RuneShowJieUpPanel);
        UIManager.CloseAllTipUI();
    }

    /// <summary>
    /// The decompose event receives the item's GUID, so the listener can target this exact instance
    /// rather than every item with the same id.
    /// </summary>
    private void ShowRuneEquip(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundCondition.WuXian);
        CEventManager.Instance.FireEvent(EEventType.Event_RuneEquipOnDecompose, m_SelectItem.ItemGuid);
        UIManager.CloseAllTipUI();
    }

    private void XunZhangBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        UIManager.ShowUI(UIInfo.MedalForgeUI, (bSyncc, vParams) =>
        {
        });
        ClosePopUI();
    }

    private void XingHunLevelUpBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        UIManager.ShowUI(UIInfo.StarSecretLevelUpUI, (bSyncc, vParams) =>
        {
        });
        ClosePopUI();
    }

    /// <summary>
    /// The storage window is closed before the flower window opens. In the callback, the
    /// FlowerMainUI component is fetched or added on the window object and then given the selected
    /// item id.
    /// </summary>
    private void FlowerBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        UIManager.CloseUI(UIInfo.StorageMainUI, bMultiCheck: true);
        UIManager.ShowUI(UIInfo.FlowerMainUI, (bSync, vParam) =>
        {
            GameObject flowerUIObj = UIManager.GetUIByUIInfo(UIInfo.FlowerMainUI);
            FlowerMainUI flower = CheckAndAddComp<FlowerMainUI>(flowerUIObj);
            flower.OnFlowerUI(null, 0, m_SelectItem.ItemId);
        });
    }

    private void BlessingBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        UIManager.ShowUI(UIInfo.BlessingUI, (bSync, vParam) =>
        {
        });
    }

    /// <summary>
    /// If PeiShiData already contains this item id, a confirm box is shown with
    /// ShowFittingDecomposePanel as its callback. Otherwise, a new unit is added using both the
    /// item id and the item GUID.
    /// </summary>
    private void PeiShiUsedBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        ClosePopUI();
        if (GameManager.gameManager.PlayerDataPool.PeiShiData.IsContains(m_SelectItem.ItemId))
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1586), null, FittingManager.Instance.ShowFittingDecomposePanel);
        }
        else
        {
            GameManager.gameManager.PlayerDataPool.PeiShiData.AddNewPeiShiUnit(m_SelectItem.ItemId, m_SelectItem.ItemGuid);
        }
    }

    /// <summary>
    /// This handler checks the Forge bit directly instead of calling CheckFunctionOpen. The tip is
    /// shown only when the function row exists, and the popup closes in both branches.
    /// </summary>
    private void QiPaoFenJieBtnOnClick(GameObject vObj)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EFunctionID.Forge))
        {
            Shark.FB_FunctionBase fioData = FB_FunctionBaseProvider.Instance.GetDataById((int)Shark.EFunctionID.Forge);
            if (fioData != null)
            {
                MessageTipManager.ShowTips(fioData.LockedTipsID);
            }
        }
        else
        {
            FittingManager.Instance.ShowFittingDecomposePanel();
        }
        ClosePopUI();
    }

    /// <summary>
    /// Sets the current inlay item and caches DrawAvatarFrameCase once MosaicForm is shown.
    /// DuiHuaPaoBtnOnClick below does exactly the same.
    /// </summary>
    private void TouXiangKuangBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        UIManager.ShowUI(UIInfo.MosaicForm, (bSync, vParam) =>
        {
            GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = m_SelectItem.ItemId;
            UIManager.AddCacheUIInfo((int)EXingDorveraType.DrawAvatarFrameCase);
        });
    }

    private void DuiHuaPaoBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        UIManager.ShowUI(UIInfo.MosaicForm, (bSync, vParam) =>
        {
            GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = m_SelectItem.ItemId;
            UIManager.AddCacheUIInfo((int)EXingDorveraType.DrawAvatarFrameCase);
        });
    }

    /// <summary>
    /// UpdateItem is cached before showing. After the window opens, the second compound type is
    /// selected by firing the event with UpdateItem and 5002.
    /// </summary>
    private void GoldPetEquipHeChengBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        UIManager.AddCacheUIInfoToUI(UIInfo.MosaicForm, (int)EXingDorveraType.UpdateItem);
        UIManager.ShowUI(UIInfo.MosaicForm, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SelectSecondCompoundType, (int)EXingDorveraType.UpdateItem, 5002);
        });
    }

    /// <summary>
    /// No function-open check here. If the bag window is open, the selected item is stored on its
    /// UIBagCtrl, so that window can act on it after the server answers the Level2PwdShow request
    /// with type 2.
    /// </summary>
    private void EquipSplitBtnOnClick(GameObject vObj)
    {
        ClosePopUI();
        GameObject uiBag = UIManager.GetUIByUIInfo(UIInfo.StorageMainUI);
        if (null != uiBag)
        {
            UIBagCtrl C = CheckAndAddComp<UIBagCtrl>(uiBag);
            C.m_curSelectCitemForLevel2PwdUnLock = m_SelectItem;
        }
        Shark.CG_Level2PwdShow req = new Shark.CG_Level2PwdShow();
        req.type = 2;
        Shark.NetworkSystem.Instance.SendMessage(req);
    }

    /// <summary>
    /// The item row must exist, and the player level must reach MinLevelRequire; both checks happen
    /// before the popup closes. itemData is captured by the callback and read after MosaicForm
    /// opens.
    /// </summary>
    private void EquipShenZhuangHeChengBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        var itemData = FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId);
        if (itemData == null)
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < itemData.MinLevelRequire)
        {
            MessageTipManager.ShowTips(11618);
            return;
        }

        ClosePopUI();
        UIManager.ShowUI(UIInfo.MosaicForm, (bSync, vParam) =>
        {
            //神装图纸特殊处理--直接跳转对应门派界面
            int godTaozId = -1;
            // The special item id comes from client config 40002. If that row is missing,
            // godTaozId stays -1.
            Shark.FB_ClientConfig godFunConfig = FB_ClientConfigProvider.Instance.GetDataById(40002);
            if (godFunConfig != null)
            {
                godTaozId = godFunConfig.Param;
            }
            if (itemData.Id == godTaozId)
            {
                // The jump parameter is the sect times 1000; for example, MenPai 3 gives 3000. It
                // is stored in a static field that the panel reads later.
                var menpaiID = GameManager.gameManager.PlayerDataPool.AttrData.MenPai * 1000;
                RoleShenZhuangHeChengPanel.EquipJumpParam = menpaiID;
            }
            else if (itemData.UseParamSec > 0)
            {
                GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = itemData.UseParamSec;
            }
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab, (int)EXingDorveraType.Honor);
        });
    }

    /// <summary>
    /// Same flow as EquipShenZhuangHeChengBtnOnClick, but the special item id 103000501 is fixed in
    /// code, the jump parameter goes to EquipCompoundPanel, and the Equip tab is selected.
    /// </summary>
    private void EquipHeChengBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        var itemData = FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId);
        if (itemData == null)
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < itemData.MinLevelRequire)
        {
            MessageTipManager.ShowTips(11618);
            return;
        }

        ClosePopUI();
        UIManager.ShowUI(UIInfo.MosaicForm, (bSync, vParam) =>
        {
            //法宝图纸特殊处理--直接跳转对应门派界面
            if (itemData.Id == 103000501)
            {
                EquipCompoundPanel.EquipJumpParam = GameManager.gameManager.PlayerDataPool.AttrData.MenPai * 1000;
            }
            else if (itemData.UseParamSec > 0)
            {
                GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = itemData.UseParamSec;
            }
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab, (int)EXingDorveraType.Equip);

        });
    }

    private void HeChengBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        UIManager.ShowUI(UIInfo.MosaicForm, OnShowDiamondCompoundUI);
    }

    /// <summary>
    /// CurrentItemId is set before the tab event fires, so the Jade tab can read the selected item
    /// while it handles the event.
    /// </summary>
    private void OnShowDiamondCompoundUI(bool bSucc, object[] param)
    {
        GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = m_SelectItem.ItemId;
        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab, (int)EXingDorveraType.Jade);
    }

    /// <summary>
    /// Gated directly on the HalidomCom bit, with tip 1648 when it is off. It opens MosaicForm on
    /// the Suit tab with the selected item.
    /// </summary>
    private void BaoSheHeChengBtnOnClick(GameObject vObj)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EFunctionID.HalidomCom))
        {
            MessageTipManager.ShowTips(1648);
            return;
        }
        ClosePopUI();
        UIManager.ShowUI(UIInfo.MosaicForm, (bSync, vPavam) =>
        {
            GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = m_SelectItem.ItemId;
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab, (int)EXingDorveraType.Suit);
        });
    }

    /// <summary>
    /// Requires HalidomCom. If DiamondHome is also open, it goes to DiamondHomeText tab 0;
    /// otherwise it opens ItemUpStarUI on the XiangDorvera page.
    /// </summary>
    private void XiangDorveraBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundCondition.WuXian);
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EFunctionID.HalidomCom))
        {
            MessageTipManager.ShowTips(1644);
            return;
        }
        ClosePopUI();
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EFunctionID.DiamondHome))
        {
            // The popup is already closed at this point, so being in another world closes the tip
            // and opens nothing.
            if (Utils.IsInOtherWorld())
            {
                return;
            }
            UIManager.AddCacheUIInfoToUI(UIInfo.DiamondHomeText, 0);
            UIManager.ShowUI(UIInfo.DiamondHomeText, (bSucc, param) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 0);
            });
        }
        else
        {
            UIManager.AddCacheUIInfoToUI(UIInfo.ItemUpStarUI, (int)EQuipHandleUIType.XiangDorvera);
            UIManager.ShowUI(UIInfo.ItemUpStarUI, OnOpenDorvera);
        }
    }

    /// <summary>
    /// Passes the whole selected item object, not just its id, to the inlay listener.
    /// </summary>
    private void OnOpenDorvera(bool bSync, object[] vParam)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_InlayEquip, m_SelectItem);
    }

    /// <summary>
    /// Identical to XiangDorveraBtnOnClick except that no sound effect is played.
    /// </summary>
    private void ItemXiangDorveraBtnOnClick(GameObject vObj)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EFunctionID.HalidomCom))
        {
            MessageTipManager.ShowTips(1644);
            return;
        }
        ClosePopUI();
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EFunctionID.DiamondHome))
        {
            if (Utils.IsInOtherWorld())
            {
                return;
            }
            UIManager.AddCacheUIInfoToUI(UIInfo.DiamondHomeText, 0);
            UIManager.ShowUI(UIInfo.DiamondHomeText, (bSucc, param) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 0);
            });
        }
        else
        {
            UIManager.AddCacheUIInfoToUI(UIInfo.ItemUpStarUI, (int)EQuipHandleUIType.XiangDorvera);
            UIManager.ShowUI(UIInfo.ItemUpStarUI, OnOpenDorvera);
        }
    }

    /// <summary>
    /// Linear scan that returns the ID of the first wing whose UnLockItemId matches, or -1 if none
    /// does. For example, wings with UnLockItemId values 10 and 20 and an nItemId of 20 return the
    /// second wing's ID.
    /// </summary>
    int GetUnLockWingIdByItemId(int nItemId)
    {
        List<Shark.FB_WingTransmog> wings = FB_WingTransmogProvider.Instance.ListData;
        for (int i = 0; i < wings.Count; i++)
        {
            if (wings[i].UnLockItemId == nItemId)
            {
                return wings[i].ID;
            }
        }

        return -1;

    }
    private void ItemHuanYiBtnOnClick(GameObject vObj)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Shark.EFunctionID.WingModel))
        {
            MessageTipManager.ShowTips(1432);
            return;
        }

        ClosePopUI();
        // The wing id is looked up before the window opens and captured by the callback. A -1 from
        // the lookup is still written to SelectedWingId.
        int nWingId = GetUnLockWingIdByItemId(m_SelectItem.ItemId);
        UIManager.AddCacheUIInfoToUI(UIInfo.RoleWindow, (int)ERoleWindowType.Wing);

        UIManager.ShowUI(UIInfo.RoleWindow, (bSync, vParams) =>
        {
            GameManager.gameManager.PlayerDataPool.WingData.SelectedWingId = nWingId;
        });
    }

    private void BenYuanHeChengBtnOnClick(GameObject vObj)
    {
    }

    private void BenYuanStepUpBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        ClosePopUI();
        UIManager.ShowUI(UIInfo.ActivateBenyuanUI, null);
    }

    /// <summary>
    /// If the storage window is closed, it is opened first, and the Talisman class is cached in its
    /// callback. If it is already open, the class is cached and Event_SwitchPanel fires to change
    /// the existing window. Either way, the decompose window opens after the class is cached.
    /// </summary>
    private void LingBaoItemDecompose(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        ClosePopUI();
        if (null == UIManager.GetUIByUIInfo(UIInfo.StorageMainUI))
        {
            UIManager.ShowUI(UIInfo.StorageMainUI, (bSync, vParam) =>
            {
                UIManager.AddCacheUIInfo((int)EPackWindowClass.Talisman);
                UIManager.ShowUI(UIInfo.LingBaoDecomposeUI, null);
            });
        }
        else
        {
            UIManager.AddCacheUIInfo((int)EPackWindowClass.Talisman);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
            UIManager.ShowUI(UIInfo.LingBaoDecomposeUI, null);
        }
    }

    private void LingBaoItemSelect(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        ClosePopUI();
        // ItemSelectId is set before the storage window opens or switches, so the Talisman page
        // can find the chosen item.
        GameManager.gameManager.PlayerDataPool.LingBaoData.ItemSelectId = m_SelectItem.ItemId;
        if (null == UIManager.GetUIByUIInfo(UIInfo.StorageMainUI))
        {
            UIManager.ShowUI(UIInfo.StorageMainUI, (bSync, vParam) =>
            {
                UIManager.AddCacheUIInfo((int)EPackWindowClass.Talisman);
            });
        }
        else
        {
            UIManager.AddCacheUIInfo((int)EPackWindowClass.Talisman);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        }
    }

    /// <summary>
    /// Same open-or-switch pattern as LingBaoItemSelect, but no selected item id is recorded.
    /// </summary>
    private void LingBaoQiLingItemSelect(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        ClosePopUI();
        if (null == UIManager.GetUIByUIInfo(UIInfo.StorageMainUI))
        {
            UIManager.ShowUI(UIInfo.StorageMainUI, (bSync, vParam) =>
            {
                UIManager.AddCacheUIInfo((int)EPackWindowClass.Talisman);
            });
        }
        else
        {
            UIManager.AddCacheUIInfo((int)EPackWindowClass.Talisman);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        }
    }

    /// <summary>
    /// Same open-or-switch pattern, targeting the Collect class of the storage window.
    /// </summary>
    private void CollectUnlockItemSelect(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        ClosePopUI();
        if (null == UIManager.GetUIByUIInfo(UIInfo.StorageMainUI))
        {
            UIManager.ShowUI(UIInfo.StorageMainUI, (bSync, vParam) =>
            {
                UIManager.AddCacheUIInfo((int)EPackWindowClass.Collect);
            });
        }
        else
        {
            UIManager.AddCacheUIInfo((int)EPackWindowClass.Collect);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        }
    }

    private void ShenWangDianItemSelect(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        ClosePopUI();
        var itemData = FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId);
        if (itemData == null)
        {
            return;
        }
        var itemButtonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (itemButtonLogicData == null)
        {
            return;
        }

        // Use parameter 1 of the button-logic row picks the tab. A negative value opens the window
        // without item details.
        int tabId = itemButtonLogicData.GetUseParamList(1);

        //直接打开栏页
        if (tabId < 0)
        {
            UIManager.ShowUI(UIInfo.ShenWangDianMainUI, (bSync, vParam) => { CEventManager.Instance.FireEvent(EEventType.Event_OpenShenWangUIByOuter); });
            return;
        }

        //打开栏页并显示详细信息
        int taskType = itemData.UseParam;
        int shenWangID = itemData.UseParamSec;
        // The order taskType, shenWangID, tabId is the order the Event_ShowShenWangUIByOuter
        // listener receives.
        List<int> tempParams = new List<int>
        {
            taskType,shenWangID,tabId
        };
        UIManager.ShowUI(UIInfo.ShenWangDianMainUI, (bSync, vParam) => { CEventManager.Instance.FireEvent(EEventType.Event_ShowShenWangUIByOuter, tempParams); });
    }

    /// <summary>
    /// The realm item id and the RealmPractice page are both stored before RoleCultivationUI is
    /// shown, so the window can read them when it opens.
    /// </summary>
    private void RealmPracticeItemSelect(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        ClosePopUI();
        GameManager.gameManager.PlayerDataPool.RealmData.ItemSelectId = m_SelectItem.ItemId;
        UIManager.AddCacheUIInfoToUI(UIInfo.RoleCultivationUI, (int)ERoleCultivationType.RealmPractice);
        UIManager.ShowUI(UIInfo.RoleCultivationUI, null);
    }


    private void OnBtnAcTreasHuntItemUse(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (Utils.IsInOtherWorld())
        {
            ClosePopUI();
            return;
        }

        // Uses the same millisecond-to-tick conversion and the same half-open window as
        // WishStarBtnOnClick, here with the activity treasure-hunt bounds.
        System.DateTime curTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curTime >= GameManager.gameManager.ServerCfg.ActivityTreasureHuntStart && curTime < GameManager.gameManager.ServerCfg.ActivityTreasureHuntEnd)
        {
            var itemData = FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId);
            // These two early returns skip the ClosePopUI at the end, so a missing config row
            // leaves the tip open.
            if (itemData == null)
            {
                return;
            }
            var itemButtonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
            if (itemButtonLogicData == null)
            {
                return;
            }
            int param1 = itemButtonLogicData.GetUseParamList(0);
            // Only the last two decimal digits select the hunt; for example, a param1 of 1203
            // looks up hunt 3. The full param1 is still cached for AcTreasHuntMainUI.
            int huntId = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntId(param1 % 100);
            // A negative progress value blocks entry and shows the hunt's EnterName in tip
            // 2120039. Any value of 0 or more opens the window.
            if (GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntPro(huntId) < 0f)
            {
                Shark.FB_ActivityAncientSealSearch vItem = FB_ActivityAncientSealSearchProvider.Instance.GetDataById(huntId);
                if (vItem != null)
                {
                    MessageTipManager.ShowTips(2120039, vItem.EnterName);
                }
            }
            else
            {
                UIManager.AddCacheUIInfoToUI(UIInfo.AcTreasHuntMainUI, param1);
                UIManager.ShowUI(UIInfo.AcTreasHuntMainUI, null);
            }
        }
        else
        {
            MessageTipManager.ShowTips(37017);
        }

        ClosePopUI();
    }


    private void OnBtnChangeGuildName(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        ClosePopUI();
        // The player's guild position indexes FB_GuildPermission. The rename window is refused
        // only when the permission list is long enough to hold Eg_ChangeGuildMemo and that entry
        // is false; a shorter list lets the window open.
        long P_GUID = Singleton<ObjManager>.Instance.MainPlayer.GUID;
        int permission = GameManager.gameManager.GuildManager.GetPositionInGuild(P_GUID);
        Shark.FB_GuildPermission data = FB_GuildPermissionProvider.Instance.GetDataById(permission);

        if (data.PermissionListLength > (int)Shark.EGuildPermission.Eg_ChangeGuildMemo
            && data.GetPermissionList((int)Shark.EGuildPermission.Eg_ChangeGuildMemo) == false)
        {
            MessageTipManager.ShowTips(14211);
            return;
        }

        UIManager.ShowUI(UIInfo.ChangeGuildNameUI, null);

    }

    private void OnBtnCreateGuild(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        // A GuildId above 0 counts as already belonging to a guild, which blocks creating one.
        if (GameManager.gameManager.PlayerDataPool.GuildId > 0)
        {
            //请先退出帮派
            MessageTipManager.ShowTips(2020180);
            return;
        }

        UIManager.CloseAllTipUI();
        UIManager.ShowUI(UIInfo.GuildCreateWindow, null);
    }

    private void JumpActivityUIBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        ClosePopUI();
        // After NationalDayActivityUI is shown, its item list is initialised by firing
        // Event_InitActivityItemList with the value 1.
        UIManager.ShowUI(UIInfo.NationalDayActivityUI, (bSync, vParams) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_InitActivityItemList, 1);
        });
    }
}
