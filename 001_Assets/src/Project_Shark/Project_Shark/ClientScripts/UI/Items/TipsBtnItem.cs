/*
 * Click handlers for the buttons of an item tips popup, each turning the selected item,
 * m_SelectItem, into a jump to another panel. Most handlers follow one path: gate on
 * CheckFunctionOpen, confirm the item's row in FB_CommonItemProvider and often its
 * FB_ItemButtonLogic row, close the popup, then hand a start value to the target panel. That value
 * goes either into UIManager.AddCacheUIInfoToUI or into an event fired from the ShowUI callback.
 * Several handlers also write static or shared fields such as DestinyUI.jumpId,
 * CardsExpandPanel.UseItemId, CurrentItemId or CombatPetTacticalLogic.ShowLockItemPanel before the
 * panel is shown. Others gate on a function-open bit, a server-time window or the other-world
 * state, and show tip 37017 when the gate is closed.
 */
using Shark;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class TipsBtnItem : ComponentBase
{
    //===============================己方使魔===============================
    private void OnLingGangSetupBtnClick(GameObject vObj)
    {

        // When the function gate fails the handler returns before ClosePopUI, so the popup stays
        // open; the same holds in every handler that starts with this check.
        if (!CheckFunctionOpen())
        {
            return;
        }

        // Requires the selected item to have a row in the common item table; without it nothing
        // opens and the popup stays.
        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
     

        ClosePopUI();
        // Panel 497 gets its start value from the cache written here, before ShowUI is called; the
        // sibling handlers below differ only in this value (1 here, then 32 and 10).
        UIManager.AddCacheUIInfoToUI(497, 1);
        UIManager.ShowUI(497, null);
    }

    /// <summary>
    /// 洗灵岗技能
    /// </summary>
    private void OnLingGangResetSkillBtnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
        ClosePopUI();
        // Same path as the setup handler, with cached value 32 for panel 497.
        UIManager.AddCacheUIInfoToUI(497, 32);
        UIManager.ShowUI(497, null);
    }

    /// <summary>
    /// 领domo合成Domo信函
    /// </summary>
    private void OnLingGangZhiXinBtnClcik(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
        ClosePopUI();
        // Same path again, with cached value 10.
        UIManager.AddCacheUIInfoToUI(497, 10);
        UIManager.ShowUI(497, null);
    }

    private void OnLingGangXuLing(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
        // The item's ItemButtonID selects a button-logic row, and its first use parameter becomes
        // the cache value for panel 497, so the table decides the start value rather than a
        // constant.
        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null)
        {
            return;
        }
        // The popup is closed only after both table rows have been found.
        ClosePopUI();
        UIManager.AddCacheUIInfoToUI(497, buttonLogicData.GetUseParamList(0));
        UIManager.ShowUI(497, null);
    }

    //===============================五源使魔===============================
    private void OnMingHunLevelUItemClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
        // The first use parameter is a base id; base, base+1 and base+2 are the candidates tried
        // below.
        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null)
        {
            return;
        }
        // Picks the first of base, base+1 and base+2 whose level from GetNatalChatLevel is below
        // that id's MaxLv, falling back to base when all three are at max. Example: base 4 at max
        // and 5 below max gives selectId 5.
        int selectId = -1;
        if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(buttonLogicData.GetUseParamList(0)) < FB_DestinyBaseProvider.Instance.GetDataById(buttonLogicData.GetUseParamList(0)).MaxLv)
        {
            selectId = buttonLogicData.GetUseParamList(0);
        }
        else if (GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(buttonLogicData.GetUseParamList(0)+1) < FB_DestinyBaseProvider.Instance.GetDataById(buttonLogicData.GetUseParamList(0) + 1).MaxLv)
        {
            selectId = buttonLogicData.GetUseParamList(0)+1;
        }
        else if (FB_DestinyBaseProvider.Instance.GetDataById(buttonLogicData.GetUseParamList(0) + 2) != null && GameManager.gameManager.TheDestinyManager.GetNatalChatLevel(buttonLogicData.GetUseParamList(0) + 2) < FB_DestinyBaseProvider.Instance.GetDataById(buttonLogicData.GetUseParamList(0) + 2).MaxLv)
        {
            selectId = buttonLogicData.GetUseParamList(0)+2;
        }
        else
        {
            selectId = buttonLogicData.GetUseParamList(0);
        }

     
        // Packs the chosen id and a suffix into one value: id 5 with suffix 1 gives 5001. The
        // suffix is 1 in the level handlers, 2 in OnChuiLianItemClick and 3 in the PeiYuan and
        // MingYuan handlers.
        selectId = selectId * 1000 + 1;
        ClosePopUI();
        // jumpId is a static field written before ShowUI; the handlers for panel 506 use 0, 3 or
        // 4.
        DestinyUI.jumpId = 0;
        UIManager.ShowUI(506, delegate (bool bSync, object[] vParam)
        {
            // The cache for panel 506 is written inside the ShowUI callback, whereas the 497
            // handlers cache before calling ShowUI.
            UIManager.AddCacheUIInfoToUI(506, selectId);
        });
    }

    private void OnChuiLianItemClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null)
        {
            return;
        }

        // Chooses the first of base, base+1 and base+2 for which GetTemperIsMax returns true.
        // Example: base 7 false, 8 true gives 8, packed below as 8002.
        int selectId = -1;
        if (GameManager.gameManager.TheDestinyManager.GetTemperIsMax(buttonLogicData.GetUseParamList(0)))
        {
            selectId = buttonLogicData.GetUseParamList(0);
        }
        else if (GameManager.gameManager.TheDestinyManager.GetTemperIsMax(buttonLogicData.GetUseParamList(0) + 1))
        {
            selectId = buttonLogicData.GetUseParamList(0)+1;
        }
        else if (GameManager.gameManager.TheDestinyManager.GetTemperIsMax(buttonLogicData.GetUseParamList(0) + 2))
        {
            selectId = buttonLogicData.GetUseParamList(0)+2;
        }
        else
        {
            // Used when none of the three ids reports true.
            selectId = buttonLogicData.GetUseParamList(0);
        }

        // Suffix 2 keeps this value distinct from the level handlers' value for the same id.
        selectId = selectId * 1000 + 2;
        ClosePopUI();
        DestinyUI.jumpId = 0;
        UIManager.ShowUI(506, delegate (bool bSync, object[] vParam)
        {
            UIManager.AddCacheUIInfoToUI(506, selectId);
        });
    }

    private void OnPeiYuanItemClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null)
        {
            return;
        }

        int selectId = -1;
        // No candidate search here: the base id is used as is and packed with suffix 3, so base 6
        // gives 6003.
        selectId = buttonLogicData.GetUseParamList(0);

        selectId = selectId * 1000 + 3;
        ClosePopUI();
        DestinyUI.jumpId = 0;
        UIManager.ShowUI(506, delegate (bool bSync, object[] vParam)
        {
            UIManager.AddCacheUIInfoToUI(506, selectId);
        });
    }

    private void OnMingHunZhuItemClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null)
        {
            return;
        }

        // Same packing as the level handler but with no search, so base 6 gives 6001.
        int selectId = buttonLogicData.GetUseParamList(0) * 1000 + 1;
        ClosePopUI();
        DestinyUI.jumpId = 0;
        UIManager.ShowUI(506, delegate (bool bSync, object[] vParam)
        {
            UIManager.AddCacheUIInfoToUI(506, selectId);
        });
    }

    private void OnMingHunGalaxyItemClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null)
        {
            return;
        }

        int selectId = buttonLogicData.GetUseParamList(0) * 1000 + 1;
        ClosePopUI();
        // jumpId 3 distinguishes this entry from OnMingHunZhuItemClick, which packs the same value
        // but sets jumpId 0.
        DestinyUI.jumpId = 3;
        UIManager.ShowUI(506, delegate (bool bSync, object[] vParam)
        {
            UIManager.AddCacheUIInfoToUI(506, selectId);
        });
    }

    private void OnMingYuanGalaxyItemClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null)
        {
            return;
        }

        // Suffix 3 with jumpId 3 pairs this with OnMingHunGalaxyItemClick, which uses suffix 1
        // with the same jumpId.
        int selectId = buttonLogicData.GetUseParamList(0) * 1000 + 3;
        ClosePopUI();
        DestinyUI.jumpId = 3;
        UIManager.ShowUI(506, delegate (bool bSync, object[] vParam)
        {
            UIManager.AddCacheUIInfoToUI(506, selectId);
        });
    }

    private void OnMingHunSpiritItemClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null)
        {
            return;
        }

        int selectId = buttonLogicData.GetUseParamList(0) * 1000 + 1;
        ClosePopUI();
        // jumpId 4 with suffix 1; OnMingYuanSpiritItemClick below uses jumpId 4 with suffix 3.
        DestinyUI.jumpId = 4;
        UIManager.ShowUI(506, delegate (bool bSync, object[] vParam)
        {
            UIManager.AddCacheUIInfoToUI(506, selectId);
        });
    }

    private void OnMingYuanSpiritItemClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }
        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null)
        {
            return;
        }

        // Suffix 3 here is the only difference from the spirit handler above, apart from the
        // method name.
        int selectId = buttonLogicData.GetUseParamList(0) * 1000 + 3;
        ClosePopUI();
        DestinyUI.jumpId = 4;
        UIManager.ShowUI(506, delegate (bool bSync, object[] vParam)
        {
            UIManager.AddCacheUIInfoToUI(506, selectId);
        });
    }

    /// <summary>
    /// 打开七曜使魔面板
    /// </summary>
    public void OpenSevenStarPanel(GameObject go)
    {
        // 是否解锁
        bool canOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EMFunctionOpent.SevenStarUI);

        // The unlock state is the flag for SevenStarUI read from the player's FunctionOpen value;
        // this group of Open handlers uses that flag instead of CheckFunctionOpen.
        if (canOpen)
        {
            UIManager.ShowUI(89, delegate (bool bSucc, object[] param)
            {
                // The callback sends the item's UseParam through Event_RefreshSevenStarSelectBtn;
                // m_SelectItem is read when the callback runs, not when ShowUI is called.
                CEventManager.Instance.FireEvent<int>(EEventType.Event_RefreshSevenStarSelectBtn, m_SelectItem.GetCommonItemTab.UseParam);
            });
        }
        else
        {
            // Tip 37017 is the message for every closed gate in this file.
            MessageTipManager.ShowTips(37017);
        }
        // ClosePopUI runs on both branches, so the popup closes even when the panel stays locked.
        ClosePopUI();
    }

    /// <summary>
    /// 打开幻魔界面
    /// </summary>
    public void OpenHuanMoUI(GameObject go)
    {
        // 是否解锁
        bool canOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EMFunctionOpent.MamyoditeUI);

        if (canOpen)
        {
            // Same flag-check pattern as the SevenStar handler, for panel 809 with an empty
            // callback.
            UIManager.ShowUI(809, delegate (bool bSucc, object[] param)
            {
            });
        }
        else
        {
            MessageTipManager.ShowTips(37017);
        }
        ClosePopUI();
    }

    /// <summary>
    /// 打开灵玉界面
    /// </summary>
    public void OpenLingYuUI(GameObject go)
    {
        // 是否解锁
        bool canOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EMFunctionOpent.RuneUI);

        if (canOpen)
        {
            // Same pattern for panel 812, gated by the RuneUI flag.
            UIManager.ShowUI(812, delegate (bool bSucc, object[] param)
            {
            });
        }
        else
        {
            MessageTipManager.ShowTips(37017);
        }
        ClosePopUI();
    }

    /// <summary>
    /// 打开龙魂界面
    /// </summary>
    public void OpenLongHunUI(GameObject go)
    {
        // 是否解锁
        bool canOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EMFunctionOpent.DragonSoulUI);

        if (canOpen)
        {
            // Same pattern for panel 844, gated by the DragonSoulUI flag.
            UIManager.ShowUI(844, delegate (bool bSucc, object[] param)
            {
            });
        }
        else
        {
            MessageTipManager.ShowTips(37017);
        }
        ClosePopUI();
    }

    /// <summary>
    /// 打开熔瑶套装界面
    /// </summary>
    public void OpenRongYaoSuitUI(GameObject go)
    {
        // 是否解锁
        bool canOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EMFunctionOpent.FusionUI);

        if (canOpen)
        {
            // Same pattern for panel 842, gated by the FusionUI flag.
            UIManager.ShowUI(842, delegate (bool bSucc, object[] param)
            {
            });
        }
        else
        {
            MessageTipManager.ShowTips(37017);
        }
        ClosePopUI();
    }

    //打开灰迹册
    public void OpenHuiJiUI(GameObject go)
    {
        // 是否解锁
        bool canOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EMFunctionOpent.GreyUI);

        if (canOpen)
        {
            // This variant calls ShowUI without any callback.
            UIManager.ShowUI(825);
        }
        else
        {
            MessageTipManager.ShowTips(37017);
        }
        ClosePopUI();
    }
    /// <summary>
    /// 卡牌寻宝拜访凭证
    /// </summary>
    public void CardTreausreCommonClick(GameObject go)
    {
        // Of the time-gated handlers, this one puts CheckFunctionOpen first.
        if (!CheckFunctionOpen())
        {
            return;
        }
        // In the other world the popup closes without any tip.
        if (Utils.IsInOtherWorld())
        {
            ClosePopUI();
            return;
        }
        // DateTime counts 100 ns ticks from year one, so multiplying by 10000 reads CurServerTime
        // as milliseconds on that scale: 1,000 ms becomes 10,000,000 ticks.
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // The window is half open: the start time is inside and the end time is not, so at exactly
        // the end time the tip is shown.
        if (nowTime >= GameManager.gameManager.ServerCfg.CardTreasureHuntStartTime && nowTime < GameManager.gameManager.ServerCfg.CardTreasureHuntEndTime)
            UIManager.ShowUI(UIInfo.CardTreasureUI);
        else
        {
            MessageTipManager.ShowTips(37017);
        }
        ClosePopUI();
    }

    /// <summary>
    /// 卡牌商店拜访信函
    /// </summary>
    public void CardShopCommonClick(GameObject go)
    {
        // The gates here are the other-world state and the FestivalShopStart3 to FestivalShopEnd3
        // window, half open like the treasure window.
        if (Utils.IsInOtherWorld())
        {
            ClosePopUI();
            return;
        }
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        if (nowTime >= GameManager.gameManager.ServerCfg.FestivalShopStart3 && nowTime < GameManager.gameManager.ServerCfg.FestivalShopEnd3)
            UIManager.ShowUI(340, delegate (bool bSync, object[] vParam)
            {
                // Event_OpenShop3 is fired from the callback of panel 340.
                CEventManager.Instance.FireEvent(EEventType.Event_OpenShop3);
            });
        else
        {
            MessageTipManager.ShowTips(37017);
        }
        ClosePopUI();
    }

    private void MarryXinWuBtnOnClick(GameObject vObj)
    {
        if (!CheckFunctionOpen()) return;

        ClosePopUI();
        // RoleInfoUI is closed before panel 519 opens; the callback then selects tab 1 through
        // Event_OnDiamondTabSelect.
        UIManager.CloseUI(UIInfo.RoleInfoUI);
        UIManager.ShowUI(519, delegate (bool bSync, object[] vParam)
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_OnDiamondTabSelect, 1);
        });
    }

    /// <summary>
    /// 沃箱起宝使用
    /// </summary>
    private void OnBtnAcWGQiBaoItemUse(GameObject vObj)
    {
        // The checks run in order: other world, event window, function gate, then table rows. Only
        // the first two close the popup when they fail, and only the window failure shows a tip.
        if (Utils.IsInOtherWorld())
        {
            ClosePopUI();
            return;
        }
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // Outside the range from AcWGQiBaoStartTime up to but not including AcWGQiBaoEndTime the
        // handler stops.
        if (nowTime < GameManager.gameManager.ServerCfg.AcWGQiBaoStartTime || nowTime >= GameManager.gameManager.ServerCfg.AcWGQiBaoEndTime)
        {
            MessageTipManager.ShowTips(37017);
            ClosePopUI();
            return;
        }

        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }

        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null)
        {
            return;
        }

        ClosePopUI();   

        // Execute is called after the popup has closed and before the tab is cached and the panel
        // shown.
        CG_UpdateWanGuDataHandler.Execute();
        // Value 2 is cached for WXQiBaoUI as its start value.
        UIManager.AddCacheUIInfoToUI((int)EUIIndex.WXQiBaoUI, 2);
        UIManager.ShowUI((int)EUIIndex.WXQiBaoUI, null);
    }

    /// <summary>
    /// 起源之证升阶
    /// </summary>
    private void OnBtnAcWarPetLevelUp(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }

        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        // The button-logic row acts as a presence gate here; none of its parameters are read in
        // this handler.
        if (buttonLogicData == null) return;

        ClosePopUI();
        // The start tab is passed as the TabType value EvolveInfo through the cache.
        UIManager.AddCacheUIInfoToUI((int)EUIIndex.WXPetStrengthUI, WXPetStrengthUI.TabType.EvolveInfo);
        UIManager.ShowUI((int)EUIIndex.WXPetStrengthUI, null);
    }

    /// <summary>
    /// 起源之证天赋包
    /// </summary>
    private void OnBtnAcWarPetTianFu(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }

        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null) return;

        ClosePopUI();
        UIManager.AddCacheUIInfoToUI((int)EUIIndex.WXPetStrengthUI, WXPetStrengthUI.TabType.TianFu);
        UIManager.ShowUI((int)EUIIndex.WXPetStrengthUI, delegate (bool bSync, object[] vParam)
        {
            // After caching the TianFu tab, Event_ShowTianFuTab is fired from the callback.
            CEventManager.Instance.FireEvent(EEventType.Event_ShowTianFuTab);
        });
    }
    /// <summary>
    /// 起源之证技能包
    /// </summary>
    private void OnBtnAcWarPetSkill(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }

        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null) return;

        ClosePopUI();
        // Caches the same TianFu tab as the handler above but fires no event.
        UIManager.AddCacheUIInfoToUI((int)EUIIndex.WXPetStrengthUI, WXPetStrengthUI.TabType.TianFu);
        UIManager.ShowUI((int)EUIIndex.WXPetStrengthUI, null);
    }

    /// <summary>
    /// 起源之证分解
    /// </summary>
    private void OnBtnAcWarPetDecomposes(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }

        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null) return;

        ClosePopUI();
        UIManager.AddCacheUIInfoToUI((int)EUIIndex.WXPetStrengthUI, WXPetStrengthUI.TabType.EvolveInfo);
        UIManager.ShowUI((int)EUIIndex.WXPetStrengthUI, delegate (bool bSync, object[] vParam)
        {
            // WXPetDecomposeUI is requested inside the strength panel's callback rather than
            // alongside it, over the EvolveInfo tab.
            UIManager.ShowUI((int)EUIIndex.WXPetDecomposeUI, null);
        });
    }

    /// <summary>
    /// 起源之证进化
    /// </summary>
    private void OnBtnAcWarPetEvolve(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }

        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null) return;

        ClosePopUI();
        // This uses WXPetStrengthUI.Tab_WarPetEvolve rather than a TabType member; the callback is
        // empty.
        UIManager.AddCacheUIInfoToUI((int)EUIIndex.WXPetStrengthUI, WXPetStrengthUI.Tab_WarPetEvolve);
        UIManager.ShowUI((int)EUIIndex.WXPetStrengthUI, delegate (bool bSync, object[] vParam)
        {
            
        });
    }
    #region 使魔战术升级包
    /// <summary>
    /// 起源之证战术升级包
    /// </summary>
    private void OnBtnAcWarPetTacticalLevelUp(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }

        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null) return;

        ClosePopUI();
        // Both tactical handlers cache the WarPetTactical tab; they differ only in the
        // ShowLockItemPanel flag set by the next handler.
        UIManager.AddCacheUIInfoToUI((int)EUIIndex.WXPetStrengthUI, WXPetStrengthUI.TabType.WarPetTactical);
        UIManager.ShowUI((int)EUIIndex.WXPetStrengthUI, delegate (bool bSync, object[] vParam)
        {

        });
    }

    /// <summary>
    /// 起源之证战术栏位包
    /// </summary>
    private void OnBtnAcWarPetTacticalLanWei(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }

        FB_ItemButtonLogic buttonLogicData = FB_ItemButtonLogicProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.ItemButtonID);
        if (buttonLogicData == null) return;

        ClosePopUI();
        // The static flag is set to true before the tab is cached and the panel shown.
        CombatPetTacticalLogic.ShowLockItemPanel = true;
        UIManager.AddCacheUIInfoToUI((int)EUIIndex.WXPetStrengthUI, WXPetStrengthUI.TabType.WarPetTactical);
        UIManager.ShowUI((int)EUIIndex.WXPetStrengthUI, delegate (bool bSync, object[] vParam)
        {

        });
    }
    #endregion
  
    /// <summary>
    /// 使魔合成书
    /// </summary>
    private void OnBtnWarPetCompoundClick_0(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        // Each of the five compound handlers writes its own index, 0 to 4, into
        // WarPetData.CurrentItemId before showing panel 211.
        GameManager.gameManager.PlayerDataPool.WarPetData.CurrentItemId = 0;
        UIManager.ShowUI(211,delegate (bool bSync, object[] vPavam) 
        {
            // Tab 7 is chosen through Event_SetDiamondCompoundPanelActiveTab from panel 211's
            // callback.
            CEventManager.Instance.FireEvent<int>(EEventType.Event_SetDiamondCompoundPanelActiveTab, 7);
        });
    }

    private void OnBtnWarPetCompoundClick_1(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        // Index 1; apart from this value the body matches OnBtnWarPetCompoundClick_0.
        GameManager.gameManager.PlayerDataPool.WarPetData.CurrentItemId = 1;

        UIManager.ShowUI(211, delegate (bool bSync, object[] vPavam) 
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_SetDiamondCompoundPanelActiveTab, 7);
        });
    }

    private void OnBtnWarPetCompoundClick_2(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        // Index 2, otherwise the same path.
        GameManager.gameManager.PlayerDataPool.WarPetData.CurrentItemId = 2;

        UIManager.ShowUI(211, delegate (bool bSync, object[] vPavam) 
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_SetDiamondCompoundPanelActiveTab, 7);
        });
    }

    private void OnBtnWarPetCompoundClick_3(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        // Index 3, otherwise the same path.
        GameManager.gameManager.PlayerDataPool.WarPetData.CurrentItemId = 3;

        UIManager.ShowUI(211, delegate (bool bSync, object[] vPavam) 
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_SetDiamondCompoundPanelActiveTab, 7);
        });
    }

    private void OnBtnWarPetCompoundClick_4(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        // Index 4, otherwise the same path.
        GameManager.gameManager.PlayerDataPool.WarPetData.CurrentItemId = 4;

        UIManager.ShowUI(211, delegate (bool bSync, object[] vPavam) 
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_SetDiamondCompoundPanelActiveTab, 7);
        });
    }

    /// <summary>
    /// 使魔星级升级
    /// </summary>
    private void OnBtnWarPetStarUpgradeClick(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        // Three steps chain through callbacks: the strength panel on the star-upgrade tab, then
        // CombatPetStarUpgradeView inside its callback, then Event_OpenComatPetStarUpgradePanel
        // inside that view's callback.
        UIManager.AddCacheUIInfoToUI((int)EUIIndex.WXPetStrengthUI, WXPetStrengthUI.TabType.WarPetStarUpgradeView);
        UIManager.ShowUI((int)EUIIndex.WXPetStrengthUI, delegate (bool bSync, object[] vParam)
        {
            UIManager.ShowUI((int)EUIIndex.CombatPetStarUpgradeView,delegate(bool bSync2,object[] vParam2) 
            {
                CEventManager.Instance.FireEvent(EEventType.Event_OpenComatPetStarUpgradePanel);
            });
        });
    }

    #region 灵魂系统界面交互
    /// <summary>
    /// 点击灵魂系统面板入口
    /// </summary>
    private void OnBtnSoulPanelClick(GameObject vObj)
    {
        if (!CheckFunctionOpen()) return;

        ClosePopUI();
        // Two panels are requested back to back with no callback, SoulPowerPanel first and
        // HunliUnlockTipsPanel second.
        UIManager.ShowUI(UIInfo.SoulPowerPanel);
        UIManager.ShowUI(UIInfo.HunliUnlockTipsPanel);
    }

    /// <summary>
    /// 灵魂进阶入口
    /// </summary>
    private void OnBtnSoulLevelUpPanelClick(GameObject vObj)
    {
        if (!CheckFunctionOpen()) return;

        ClosePopUI();
        UIManager.ShowUI(604, delegate (bool bSync, object[] vParam)
        {
            // The item's UseParam is sent as the panel's selection with true as the second event
            // argument; OnBtnSoulJieUpPanelClick sends false.
            CEventManager.Instance.FireEvent(EEventType.Event_SetSoulPowerPanel, m_SelectItem.GetCommonItemTab.UseParam, true);
        });
    }

    private void OnBtnSoulLevelUpPanelClick2(GameObject vObj)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        int Index = m_SelectItem.GetCommonItemTab.UseParam;
        // Ids are built as (Index + 1) * 10 + step, so with UseParam 2 the default start is 31.
        int initParam = (Index + 1) * 10 + 1;

        int nItemId = m_SelectItem.ItemId;
        int nMinStep = 1;
        int nMaxStep = 6;
        List<SoulPowerDataUnit> dataList = GameManager.gameManager.PlayerDataPool.SoulPowerData.m_SMDSoulPowerData.PowerDataUnit;
        // For these item ids the search covers steps 6 and 7 instead of steps 1 to 5.
        if (nItemId == 109250006 || nItemId == 109250007 || nItemId == 109250008 || nItemId == 109250008)
        {
            nMinStep = 6;
            nMaxStep = 8;
        }

        // Takes the first step whose id is not yet among the player's units. Example: Index 2 with
        // units 31 and 32 present gives 33. If every candidate is present, initParam keeps the
        // step-1 default, even for the items whose range starts at 6.
        for (int i = nMinStep; i < nMaxStep; i++)
        {
            int dataId = (Index + 1) * 10 + i;
            bool bOpen = true;
            // Linear scan of PowerDataUnit; a match means the id is taken and the next step is
            // tried.
            for (int j = 0; j < dataList.Count; j++)
            {
                if (dataId == dataList[j].Id)
                {
                    bOpen = false;
                    break;
                }
            }

            if (bOpen)
            {
                initParam = dataId;
                break;
            }
        }

        UIManager.ShowUI(604, delegate (bool bSync, object[] vParam)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetSoulPowerPanel, initParam, true);
        });
    }

    /// <summary>
    /// 灵魂解锁入口
    /// </summary>
    private void OnBtnSoulJieUpPanelClick(GameObject vObj)
    {
        if (!CheckFunctionOpen()) return;

        ClosePopUI();
        // Default 11 is kept when no red point qualifies and no unit has a next-step row.
        int initParam = 11;
        List<int> redPointIdList = new List<int>();
        bool isShowNow = false;
        List<SoulPowerDataUnit> dataList = GameManager.gameManager.PlayerDataPool.SoulPowerData.m_SMDSoulPowerData.PowerDataUnit;
        // Keys are copied into a list so they can be indexed; the first key, in dictionary
        // enumeration order, whose red-point type is JieUp or All is chosen.
        redPointIdList.AddRange(GameManager.gameManager.PlayerDataPool.SoulPowerData.m_RedPointTypeDic.Keys);
        for (int i = 0; i < redPointIdList.Count; i++)
        {
            if (GameManager.gameManager.PlayerDataPool.SoulPowerData.m_RedPointTypeDic[redPointIdList[i]] == SoulPowerRedPointType.JieUp || GameManager.gameManager.PlayerDataPool.SoulPowerData.m_RedPointTypeDic[redPointIdList[i]] == SoulPowerRedPointType.All)
            {
                initParam = redPointIdList[i];
                isShowNow = true;
                break;
            }
        }

        if (!isShowNow)
        {
            // Without such a red point, the loop keeps the last unit whose next-step row exists:
            // id 3 at step 2 looks up 3003. There is no break, so a later match replaces an
            // earlier one.
            for (int i = 0; i < dataList.Count; i++)
            {
                if (FB_SoulPowerJieUpProvider.Instance.GetDataById(dataList[i].Id * 1000 + dataList[i].Step + 1) != null)
                {
                    initParam = dataList[i].Id;
                }
            }
        }

        UIManager.ShowUI(604, delegate (bool bSync, object[] vParam)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetSoulPowerPanel, initParam, false);
        });
    }

    /// <summary>
    /// 灵魂合成上交
    /// </summary>
    public void SoulPowerCompoundBtnOnClick(GameObject go)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        // UseParam is stored in SoulPowerData.CurrentItemId before panel 211 opens; tab 8 is then
        // selected, where the warpet compound handlers use tab 7.
        GameManager.gameManager.PlayerDataPool.SoulPowerData.CurrentItemId = m_SelectItem.GetCommonItemTab.UseParam;
        UIManager.ShowUI(211, delegate (bool bSync, object[] vPavam)
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_SetDiamondCompoundPanelActiveTab, 8);
        });
    }
    #endregion

    /// <summary>
    /// 卡牌拓展包使用
    /// </summary>
    public void CardExpandItemBtnOnClick(GameObject go)
    {
        if (!CheckFunctionOpen())
        {
            return;
        }
        ClosePopUI();
        // Cache value 2 goes to index 45, while the panel itself is shown through
        // UIInfo.CardsExpandPanel.
        UIManager.AddCacheUIInfoToUI(45, 2);
        UIManager.ShowUI(UIInfo.CardsExpandPanel, delegate (bool bSync, object[] vPavam) 
        {
            // The callback guards against null because m_SelectItem is read when the callback
            // runs, after ClosePopUI has already been called.
            if(m_SelectItem != null)
                CardsExpandPanel.UseItemId = m_SelectItem.ItemId;
        });
    }

    /// <summary>
    /// 开/启电箍脸
    /// </summary>
    public void DianCuiLian(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        // In the other world this returns without closing the popup, unlike the card handlers,
        // which close it first.
        if (Utils.IsInOtherWorld())
            return;

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }

        // Diamond_UI opens on tab 1 through Event_OnDiamondTabSelect; here ClosePopUI is called
        // after ShowUI, where most handlers call it before.
        UIManager.ShowUI(UIInfo.Diamond_UI, delegate (bool bSucc, object[] param)
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_OnDiamondTabSelect, 1);
        });
        ClosePopUI();
    }

    /// <summary>
    /// 开/启钻工针
    /// </summary>
    public void DiaGongZhen(GameObject go)
    {
        if (!CheckFunctionOpen())
            return;
        if (Utils.IsInOtherWorld())
            return;

        if (FB_CommonItemProvider.Instance.GetDataById(m_SelectItem.ItemId) == null)
        {
            return;
        }

        UIManager.ShowUI(UIInfo.Diamond_UI, delegate (bool bSucc, object[] param)
        {
            // Same path as DianCuiLian except that tab 3 is selected.
            CEventManager.Instance.FireEvent<int>(EEventType.Event_OnDiamondTabSelect, 3);
        });
        ClosePopUI();
    }
}
