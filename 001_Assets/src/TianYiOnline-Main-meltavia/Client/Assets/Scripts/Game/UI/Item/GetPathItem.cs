/*
 * Shows one entry in an item's list of ways to obtain it, and turns a click on that entry into
 * navigation: opening a panel, auto-pathing to an NPC, jumping to an activity, or opening a
 * compound dialog. InitItem or InitNoneItem fills the row from an FB_GetPathBase config record;
 * ItemBtnOnClick later reads the stored record, checks that its function is unlocked, and branches
 * on its Type. OnOpenUI then branches again on the record's first parameter, which usually names
 * the UI to show. Most branches either call UIManager.ShowUI and finish their work in its
 * callback, or fire CEventManager events to a panel that is already open. Other open panels are
 * closed, or moved far off-screen so they stay alive.
 */
using Cross;
using static Foundation.GameCommon;
using Games.DiamondCompound;
using Games.Events;
using Games.ExcelConfig;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Shop;
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GetPathItem : ComponentBase
{
    /// <summary>
    /// Row label; InitNoneItem uses it for the "no path" text instead of a name.
    /// </summary>
    private UILabel m_ItemName;
    /// <summary>
    /// Collider on the row's button; InitNoneItem disables it so an empty row can't be clicked, and
    /// the normal InitItem path enables it again.
    /// </summary>
    private BoxCollider m_BoxCol;
    /// <summary>
    /// Icon object; its UISprite takes the record's icon in the opening-rank mode, and it is hidden
    /// for empty rows.
    /// </summary>
    private GameObject m_FakeObj;
    private UILabel m_BtnLab;
    /// <summary>
    /// Config record set by InitItem; when it stays null, ItemBtnOnClick skips straight to its
    /// final UI closes.
    /// </summary>
    private FB_GetPathBase m_Data;
    private int m_ItemId;
    private int m_GetLevel;
    private int m_Index;
    /// <summary>
    /// Passed to the auction panel as the default GotoType. It is set to 1 only when InitItem
    /// receives index 1.
    /// </summary>
    private int m_WantBuyIndex = 0;
    /// <summary>
    /// Record Id kept only in the opening-rank mode, so SetTuiJianState can react to one specific
    /// record.
    /// </summary>
    private int m_dataId = -1;
    /// <summary>
    /// True when the row was built through the isKaiFuPaiHang branch of InitItem; SetTuiJianState
    /// does nothing otherwise.
    /// </summary>
    private bool m_isKaiFuActivity;

    /// <summary>
    /// Values are matched against the integer Type stored in FB_GetPathBase, so their order (0 to
    /// 5) must follow the config data.
    /// </summary>
    private enum EGetPathType
    {
        Type_OpenUI = 0,
        Type_AutoFindWay,
        Type_Activity,
        Type_CardHeCheng,
        Type_PeiShiHeCheng,
        Type_ActivityAndCopySceneEnterUI
    }
    public override void Awake()
    {
        // SetAttributes must run first, because the event handler and every Init method use the
        // cached references.
        SetAttributes();
        HandlerOnEnable();
    }

    private void SetAttributes()
    {
        // The prefab must supply at least one GameObject, two labels and one button in these list
        // positions, or the indexing below throws.
        AttributeList attrList = GetAttrList();
        m_FakeObj = attrList.m_lstGameObj[0];
        m_ItemName = attrList.m_lstLabel[0];
        m_BtnLab = attrList.m_lstLabel[1];

        attrList.m_lstUIButton[0].onClick.Add(new  global::EventDelegate(ItemBtnOnClick));

        m_BoxCol = attrList.m_lstUIButton[0].gameObject.GetComponent<BoxCollider>();
    }

    private void HandlerOnEnable()
    {
        // Called only from Awake and paired with the unregister in OnDestroy, so the handler stays
        // subscribed for the object's whole life, whether it is enabled or not.
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetGetPathItemTuiJianState, SetTuiJianState);
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        // Unregisters the same method group that was registered, so the event manager keeps no
        // reference to a destroyed row.
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetGetPathItemTuiJianState, SetTuiJianState);
    }

    private void SetTuiJianState(bool isActivity)
    {
        // Only rows built in the opening-rank mode respond to the broadcast. Among those, only
        // record 601 is toggled, so a badge that InitItem turned on for 700 stays on.
        if (m_isKaiFuActivity)
        {
            if (transform)
            {
                Transform tuiJianRoot = transform.Find("TuiJianRoot");
                // Checking activeSelf first avoids calling SetActive when the state would not
                // change.
                if (tuiJianRoot && m_dataId == 601 && tuiJianRoot.gameObject.activeSelf != isActivity)
                {
                    tuiJianRoot.gameObject.SetActive(isActivity);
                }
            }
        }
    }


    //-----------------------------
    //  bool isKaiFuPaiHang 是否是开服排行榜下的物品，这里需要特殊处理
    //-----------------------------
    public void InitItem(FB_GetPathBase vData, int nItemId, int nIndex, bool isKaiFuPaiHang = false, bool isCardTips = false, bool isSPTips = false, string SPGetPath = "")
    {
        // Once set to 1, m_WantBuyIndex is not reset by later calls with other indexes.
        if (nIndex == 1)
        {
            m_WantBuyIndex = 1;
        }
        m_isKaiFuActivity = isKaiFuPaiHang;
        // The opening-rank mode sets the icon and the recommendation badge but leaves the button
        // label, icon visibility and collider untouched. The other branch sets the label and
        // re-enables both of the latter.
        if (isKaiFuPaiHang)
        {
            m_dataId = vData.Id;
            m_Index = nIndex;
            m_Data = vData;
            m_ItemId = nItemId;

            m_ItemName.text = m_Data.Name;
            // MakePixelPerfect resizes the sprite to the new icon's native size, so icons of
            // different sizes aren't stretched to the previous one.
            m_FakeObj.GetComponent<UISprite>().spriteName = m_Data.Icon;
            m_FakeObj.GetComponent<UISprite>().MakePixelPerfect();

            if (transform)
            {
                Transform tuiJianRoot = transform.Find("TuiJianRoot");
                if (tuiJianRoot)
                {
                    // Records 601 and 700 show the child "TuiJianRoot"; any other record hides it,
                    // so a pooled row never keeps a badge from its previous data.
                    if (vData.Id == 601 || vData.Id == 700)
                    {
                        if (!tuiJianRoot.gameObject.activeSelf)
                        {
                            tuiJianRoot.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        if (tuiJianRoot.gameObject.activeSelf)
                        {
                            tuiJianRoot.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
        else
        {
            // These two calls undo InitNoneItem, so a row reused after being shown empty becomes
            // visible and clickable again.
            m_FakeObj.SetActive(true);
            m_BoxCol.enabled = true;
            m_Index = nIndex;
            m_Data = vData;
            m_ItemId = nItemId;

            // Card tips show the record name underlined with NGUI's [u]…[/u] markup. SP tips
            // underline the SPGetPath argument instead, and plain rows show the bare name.
            if (isCardTips)
            {
                StringBuilder newItemName = MyStrBuilder.Get();
                newItemName.Append("[u]");
                newItemName.Append(m_Data.Name);
                newItemName.Append("[/u]");
                // The string is taken before Recycle returns the builder to the pool, because a
                // pooled builder may be handed out and cleared again.
                string nameStr = newItemName.ToString();
                MyStrBuilder.Recycle(newItemName);
                m_ItemName.text = nameStr;
            }
            else if (isSPTips)
            {
                StringBuilder newItemName = MyStrBuilder.Get();
                newItemName.Append("[u]");
                newItemName.Append(SPGetPath);
                newItemName.Append("[/u]");
                string nameStr = newItemName.ToString();
                MyStrBuilder.Recycle(newItemName);
                m_ItemName.text = nameStr;
            }
            else
            {
                m_ItemName.text = m_Data.Name;
            }

            m_BtnLab.text = m_Data.BtnDesc;
        }

        // Only the activity-plus-enter-UI type needs a level. It is read here from parameter 1 and
        // later written to JumpItemLevel when the row is clicked.
        if (vData.Type == (int)EGetPathType.Type_ActivityAndCopySceneEnterUI)
        {
            m_GetLevel = vData.GetParamList(1);
        }
    }

    /// <summary>
    /// Fills the row as a non-interactive message: the icon is hidden, the button collider is
    /// disabled, and the label shows the client dictionary string for NoPathID. m_Data is not set
    /// here, so a click on a fresh row only runs the trailing closes.
    /// </summary>
    public void InitNoneItem(FB_GetPathInfo vData)
    {
        m_FakeObj.SetActive(false);
        m_BoxCol.enabled = false;
        m_ItemName.text = StrDictionary.GetClientDictionaryString(vData.NoPathID);
    }

    /// <summary>
    /// Click handler. The UI closes at the end run on every path except the two early returns: a
    /// locked function, or a card id with no config row.
    /// </summary>
    public void ItemBtnOnClick()
    {
        if (m_Data != null)
        {

            //功能开放检索
            if (m_Data.FuncBaseID != -1)
            {
                // FuncBaseID is a bit position in the player's FunctionOpen flags; a clear bit
                // means the function is locked. A tip is shown and the click stops there.
                if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, m_Data.FuncBaseID))
                {
                    //转职
                    if (m_Data.FuncBaseID == 83)
                    {
                        // Function 83 picks its tip from ChangeJobLevel. Levels 0, 1 and 2 each
                        // have their own tip; any other level shows nothing, but the click is
                        // still stopped.
                        int nChangeJobLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel;
                        if (nChangeJobLevel == 0)
                        {
                            MessageTipManager.ShowTips(350009);
                        }
                        else if (nChangeJobLevel == 1)
                        {
                            MessageTipManager.ShowTips(350010);
                        }
                        else if (nChangeJobLevel == 2)
                        {
                            MessageTipManager.ShowTips(350011);
                        }
                    }
                    else
                    {
                        // Any other locked function shows the LockedTipsID of its function config.
                        // If the config row is missing, no tip appears, but the click is still
                        // stopped.
                        FB_FunctionBase functionBase = FB_FunctionBaseProvider.Instance.GetDataById(m_Data.FuncBaseID);
                        if (functionBase != null)
                        {
                            MessageTipManager.ShowTips(functionBase.LockedTipsID);
                        }
                    }
                    return;
                }
            }

            switch (m_Data.Type)
            {
                case (int)EGetPathType.Type_OpenUI:
                    // The two panels are closed before OnOpenUI runs, so they are gone before the
                    // target UI is shown.
                    UIManager.CloseUI(331);
                    if (UIManager.GetUIByUIInfo(351))
                    {
                        UIManager.CloseUI(351);
                    }
                    OnOpenUI(m_Data, m_ItemId);
                    UIManager.CloseAllTipUI();
                    break;
                case (int)EGetPathType.Type_AutoFindWay:
                    // Parameters 0, 2 and 3 build the search target; parameter 1 is passed
                    // separately to BuildPath together with OnSelectNPC.
                    AutoSearchPoint searchPoint = new AutoSearchPoint(m_Data.GetParamList(0), m_Data.GetParamList(2), m_Data.GetParamList(3));
                    searchPoint.ChangeSenceType = 2;
                    GameManager.gameManager.AutoSearch.BuildPath(searchPoint,true, true, 2f,OnSelectNPC, m_Data.GetParamList(1));
                    UIManager.CloseAllTipUI();
                    // The last cached UI id is popped and closed before the current UI id is
                    // closed; the pop also removes it from the cache.
                    if (UIManager.Instance().m_CacheLastUIIds.Count > 0)
                    {
                        UIManager.CloseUI(UIManager.Instance().m_CacheLastUIIds.Pop(), false);
                    }
                    if (UIManager.Instance().m_CurUIId != -1)
                    {
                        UIManager.CloseUI(UIManager.Instance().m_CurUIId, false);
                    }
                    break;
                case (int)EGetPathType.Type_Activity:
                    UIManager.CloseUI(360);
                    // If UI 142 is already open, the jump event is fired at once. Otherwise it is
                    // fired in the ShowUI callback, after the panel exists to receive it.
                    if (UIManager.GetUIByUIInfo(142) != null)
                    {
                        // Activities that belong to the FuLiDaTing group all jump to entry 56
                        // instead of their own id in parameter 0.
                        if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.IsFuLiDaTingActivity(m_Data.GetParamList(0)))
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump, 56);
                        }
                        else
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump, m_Data.GetParamList(0));
                        }
                    }
                    else
                    {
                        UIManager.ShowUI(142, (bSync, vParam) =>
                        {
                            if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.IsFuLiDaTingActivity(m_Data.GetParamList(0)))
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump, 56);
                            }
                            else
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump, m_Data.GetParamList(0));
                            }
                        });
                    }

                    if (UIManager.GetUIByUIInfo(270) != null)
                    {
                        // Moving UI 270 to (5000, 5000) hides it off-screen without closing it, so
                        // its state stays for when it is moved back.
                        UIManager.GetUIByUIInfo(270).transform.localPosition = new Vector3(5000f, 5000f, 0);
                    }
                    UIManager.CloseAllTipUI();
                    break;
                case (int)EGetPathType.Type_CardHeCheng:
                    {
                        int cardId = m_Data.GetParamList(0);
                        FB_CardBase cardBase = FB_CardBaseProvider.Instance.GetDataById(cardId);
                        if (cardBase == null)
                        {
                            return;
                        }
                        CardGamePanel.TabType currentTabType = CardGamePanel.GetCurrentTab();
                        CEventManager.Instance.FireEvent(EEventType.Event_CloseCardTipsPanel);

                        // The card compound dialog is opened with the ID from the card config,
                        // after the card tips panel has been told to close.
                        CEventManager.Instance.FireEvent(EEventType.Event_ShowCardCompoundDlg, (int)cardBase.ID);
                    }
                    break;
                case (int)EGetPathType.Type_PeiShiHeCheng:
                    {
                        // The item id (parameter 0) is written to InlayData in the callback, once
                        // UI 211 has opened.
                        UIManager.ShowUI(211, (bSync, vParam) =>
                        {
                            GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = (int)m_Data.GetParamList(0);
                        });
                        if (UIManager.GetUIByUIInfo(427) != null)
                        {
                            UIManager.GetUIByUIInfo(427).transform.localPosition = new Vector3(5000f, 5000f, 0);
                        }
                        break;
                    }
                //打开活动面板并激活对应的副本进入界面
                case (int)EGetPathType.Type_ActivityAndCopySceneEnterUI:
                    {
                        // Stored before ShowUI so the level is already in the shared data pool
                        // when the activity and enter panels read it.
                        GameManager.gameManager.PlayerDataPool.JumpItemLevel = this.m_GetLevel;

                        // Two panels open in a chain. UI 142 jumps to the activity in parameter 0,
                        // and inside its callback UI 314 opens and is given the enter type and the
                        // activity config looked up from that same id.
                        UIManager.ShowUI(142, (bSync, vParam) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump, m_Data.GetParamList(0));

                            FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(m_Data.GetParamList(0));
                            UIManager.ShowUI(314, (bSync1, vParam1) =>
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_TaiGuJiTanXu, activityBase);
                            });
                        });

                        if (UIManager.GetUIByUIInfo(270) != null)
                        {
                            UIManager.GetUIByUIInfo(270).transform.localPosition = new Vector3(5000f, 5000f, 0);
                        }

                        UIManager.CloseAllTipUI();
                    }
                    break;
                default:
                    break;
            }

            // If UI 230 is open, it is told to record a jump target for returning.
            if (UIManager.GetUIByUIInfo(230))
            {
                CEventManager.Instance.FireEvent(EEventType.Event_SetJumpIdForReturn);
            }

        }

        // These three UIs are closed on every click that reaches the end, including one with no
        // data.
        UIManager.CloseUI(470);
        UIManager.CloseUI(471);
        UIManager.CloseUI(474);
    }

    //打开界面逻辑
    private void OnOpenUI(FB_GetPathBase vData, int nItemId)
    {
        //  因快速冲级指引需特殊需求, 个别点击入口不走下面的逻辑, 此功能不开放背景界面的跳转
        if (vData.GetParamList(0) == -1)
        {
            // A first parameter of -1 returns before the switch, so the off-screen moves and
            // closes at the end of OnOpenUI are skipped as well.
            return;
        }

        // Parameter 0 usually names the UI to show. Cases here add setup or checks for particular
        // UIs, and the default shows that UI directly.
        switch (m_Data.GetParamList(0))
        {
            case 18:
                {
                    // The shop helper gets the item id, the row index, and CloseSopThreePanel as
                    // its close callback.
                    ShopHelper.OpenShopBuyItemById(nItemId, CloseSopThreePanel, m_Index);
                }
                break;

            //打开拍卖界面
            case 107:
                // nItemId goes through ShowUI as the callback parameter, and OpenUIOnCall_Auction
                // reads it back as param[0].
                UIManager.ShowUI(107, OpenUIOnCall_Auction, nItemId);
                if (UIManager.Instance().HaveSopThreeTipPanel)
                {
                    UIManager.Instance().CloseOrOpenTipUI(false);
                }
                break;
            //打开活动界面
            case 142:
                UIManager.ShowUI(142, (bSync, vParam) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_InitActivityItemList, 1);
                });
                break;
            //查看功能界面
            case 250:
                {
                    // Parameter 1 picks the tab: -1 opens the UI plain, 1 is allowed only once
                    // mission data 51 reaches 101, and any other value is cached as the tab to
                    // switch to.
                    if (vData.GetParamList(1) == -1)
                    {
                        UIManager.ShowUI(250);
                    }
                    else  //参数1为功能分栏
                    {
                        if (vData.GetParamList(1) == 1)
                        {
                            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)51) >= 101)
                            {
                                UIManager.ShowUI(250, (bSync, vParam) =>
                                {
                                    // The tab is cached before SwitchPanel fires, so the opened
                                    // panel reads the cached value when it handles the event.
                                    UIManager.AddCacheUIInfo(1);
                                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                });
                            }
                            else
                            {
                                MessageTipManager.ShowTips(1662125); //冒险尚未开启, 暂时无法使用奇遇系统哦！
                            }
                        }
                        else
                        {
                            UIManager.ShowUI(250, (bSync, vParam) =>
                            {
                                UIManager.AddCacheUIInfo(vData.GetParamList(1));
                                CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                            });
                        }
                    }
                }
                break;
            //魔晶镶嵌界面
            case 211:
                {
                    UIManager.ShowUI(211, (bSync, vParam) =>
                    {
                        // The item id is set before the tab event fires, so the tab that is
                        // selected can use it.
                        GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = nItemId;
                        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab, vData.GetParamList(1));
                    });
                }
                break;
            //世界BOSS讨伐界面
            case 231:
                {
                    if (Utils.IsInOtherWorld())
                    {
                        // This early return also skips the closing and off-screen steps after the
                        // switch.
                        return;
                    }
                    UIManager.ShowUI(231, WorldBossUILogic.OnItemBtnClick, vData.GetParamList(1));
                }
                break;
            //魂晶分解
            case 16:
                {
                    // This case opens UI 77, not 16. Parameter 1 equal to 1 switches to its
                    // achievement panel, 4 opens the decompose panel on tab 4, and any other value
                    // opens nothing.
                    if (m_Data.GetParamList(1) == 1)
                    {
                        UIManager.ShowUI(77, (bSuccess, objs) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_SwitchToAchievementPanel, -1);
                        });
                    }
                    else if (m_Data.GetParamList(1) == 4)
                    {
                        // The cache entry for UI 77 is written before ShowUI, so it is in place
                        // when the UI opens. The events in the callback then select tab 4 and the
                        // decompose panel.
                        UIManager.AddCacheUIInfoToUI(77, 4);
                        UIManager.ShowUI(77, (bSuccess, objs) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 4);
                            CEventManager.Instance.FireEvent(EEventType.Event_ShowJuHunDecomposePanel);
                        });
                    }
                }
                break;
            //魔晶镶嵌界面
            case 309:
                {
                    if (Utils.IsInOtherWorld())
                    {
                        return;
                    }
                    //4是特殊处理的，前段和服务器交互时候会区分下
                    if (m_Data.GetParamList(1) == 4)
                    {
                        // Tab 4 needs player level 100 or more. Below that, a tip is shown and the
                        // method returns before the shared tail.
                        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 100)
                        {
                            MessageTipManager.ShowTips(14516);
                            return;
                        }

                        UIManager.ShowUI(309, (bSync, vParam) =>
                        {
                            UIManager.AddCacheUIInfoToUI(309, m_Data.GetParamList(1));
                            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                        });
                    }
                    else
                    {
                        UIManager.ShowUI(309, (bSync, vParam) =>
                        {
                            UIManager.AddCacheUIInfoToUI(309, m_Data.GetParamList(1));
                            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                        });
                    }
                }
                break;
            //神器强化
            case 286:
                {
                    if (m_Data.GetParamList(1) == 3)
                    {
                        UIManager.ShowUI(286, (bSync, vParam) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_ShowShenQiRenZhu);
                        });
                    }
                    else
                    {
                        UIManager.ShowUI(286);
                    }
                }
                break;
            //装备繁星
            case 256:
                {
                    UIManager.ShowUI(256, (bSync, vParam) =>
                    {
                        UIManager.AddCacheUIInfoToUI(256, m_Data.GetParamList(1));
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    });
                }
                break;
            case 45:
					{
						// When UI 45 is closed, it is opened, the tab is cached (parameter 1, or 0
						// when it is -1), and SwitchPanel fires right away instead of in the
						// ShowUI callback.
						if (!UIManager.GetUIByUIInfo(45))
						{
							UIManager.ShowUI(45, (bSync, vParam) =>
							{
							});
                            if (m_Data.GetParamList(1) != -1)
                            {
                                UIManager.AddCacheUIInfo(m_Data.GetParamList(1));
                            }
                            else
                            {
                                UIManager.AddCacheUIInfo(0);
                            }
                            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
						}
						else
						{
							// When UI 45 is already open, the card game data records which tab the
							// jump came from, and the panel is switched to tab 3.
							CardGamePanel.TabType currentTabType = CardGamePanel.GetCurrentTab();
							CEventManager.Instance.FireEvent(EEventType.Event_CloseCardTipsPanel);
                            CEventManager.Instance.FireEvent(EEventType.Event_CloseChapterDetailPanel);
                            if (currentTabType == CardGamePanel.TabType.CardExpand)
                            {
                                GameManager.gameManager.PlayerDataPool.CardGameData.GoToCardShopType = CardGameData.eGoToCardShopType.FromCardTab;
                            }
                            else if (currentTabType == 0)
                            {
                                GameManager.gameManager.PlayerDataPool.CardGameData.GoToCardShopType = CardGameData.eGoToCardShopType.FromStarPictureTab;
                                GameManager.gameManager.PlayerDataPool.CardGameData.ShouldOpenPanel = true;
                                GameManager.gameManager.PlayerDataPool.CardGameData.OpenPanelForStarPictureId = m_ItemId;
                            }
                            CEventManager.Instance.FireEvent(EEventType.Event_SetCardGamePanelTab, 3);
						}

					}
                break;
			case 49:
                    // The cache entry is written before ShowUI so UI 49 can read its tab when it
                    // opens.
                    UIManager.AddCacheUIInfoToUI(49, m_Data.GetParamList(1));
                    UIManager.ShowUI(49);

                break;
            case 230:
                {
                    // ShowArtifactId is cleared before UI 230 opens, so it doesn't start on an
                    // artifact chosen earlier.
                    GameManager.gameManager.PlayerDataPool.ArtifactData.ShowArtifactId = -1;
                    UIManager.ShowUI(230, (bSync, vParam) =>
                    {
                        UIManager.AddCacheUIInfo(m_Data.GetParamList(1));
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    });
                }
                break;
            //打开魂宠界面
            case 86:
                {
                    UIManager.ShowUI(86, (bSync, vParam) =>
                    {
                        // Parameter 1 picks the event (0 or 1) and parameter 2 is its argument.
                        // Any other value opens the UI with no event.
                        if (m_Data.GetParamList(1) == 0)
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_ShowPetSoulPanel, m_Data.GetParamList(2));
                        }
                        if (m_Data.GetParamList(1) == 1)    //宠物强化
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_OnItemButtonClick, m_Data.GetParamList(2));
                        }
                    });
                }
                break;
            case 92:
                {
                    UIManager.ShowUI(92, (bSync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_IntegralItemBtnClick,m_Data.GetParamList(1));
                    });
                }
                break;
            case 17:
                {
                    UIManager.AddCacheUIInfoToUI(17, m_Data.GetParamList(1));
                    UIManager.ShowUI(17, (bSync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    });
                }
                break;
            //跳王城竞拍界面
            case 341:
                {
                    UIManager.ShowUI(341, (bSync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_IntegralItemBtnClick, m_Data.GetParamList(1));
                    });
                }
                break;
            //界面转跳到成就界面
            case 77:
                {
                    UIManager.AddCacheUIInfoToUI(77, m_Data.GetParamList(1));
                    UIManager.ShowUI(77, (bSync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    });
                }
                break;
            case 100:
                {
                    UIManager.ShowUI(100, (bSync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, m_Data.GetParamList(1));
                    });
                }
                break;
            //帮派界面
            case 169:
                {
                    // A guild id of 1 or more means the player is in a guild; otherwise a tip is
                    // shown instead of UI 169.
                    if (GameManager.gameManager.PlayerDataPool.GuildId >= 1)
                    {
                        UIManager.ShowUI(169);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(1671026);
                    }
                }
                break;
            case 506:
                {
                    // DestinyUI.jumpId is a static set before ShowUI, so the UI can read it while
                    // opening. Parameter 2 is cached in the callback.
                    DestinyUI.jumpId = m_Data.GetParamList(1);
                    UIManager.ShowUI(506, (bSync, vParam) =>
                    {
                        UIManager.AddCacheUIInfoToUI(506, m_Data.GetParamList(2));
                    });
                }
                break;
            case 313:
                {
                    if (m_Data.GetParamList(1) == 1)
                    {
                        // Multiplying by 10000 turns milliseconds into DateTime ticks (100 ns
                        // each). The result is a correct date only if CurServerTime counts
                        // milliseconds from 0001-01-01.
                        DateTime curDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                        DateTime serverOpenDateTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        // The open date is cut to midnight, so the window ends at the start of day
                        // 7. For example, an open at 15:00 on day 0 closes the window at 00:00 on
                        // day 7.
                        DateTime endActivityDateTime = serverOpenDateTime.AddDays(7);
                        if (curDate >= endActivityDateTime)
                        {
                            MessageTipManager.ShowTips(2080013);
                        }
                        else if (UIManager.GetUIByUIInfo(313))
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_OpenKaiFuActivityZheKouShop);
                        }
                    }
                    else if (m_Data.GetParamList(1) == 2)
                    {
                        if (IsOpenRank())
                        {
                            UIManager.ShowUI(313);
                        }
                        else
                        {
                            MessageTipManager.ShowTips(8521); //活动暂未开启！
                        }
                    }
                }
                break;
            case 512:
                {
                    if (GameManager.gameManager.PlayerDataPool.GuildId >= 1)
                    {
                        UIManager.ShowUI(512, (bSync, vParam) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_InitGuildShopSwitchInfo, true, nItemId);
                        });
                    }
                    else
                    {
                        MessageTipManager.ShowTips(1671026);
                    }
                }
                break;
            case 515:
                {
                    ServerConfig serverCfg = GameManager.gameManager.ServerCfg;

                    DateTime curDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                    // Half-open window: the start time itself counts as open, and the end time
                    // counts as closed.
                    if (curDate >= serverCfg.CardTreasureHuntStartTime && curDate < serverCfg.CardTreasureHuntEndTime)
                    {
                        // Uses ShowUI with parameter 0 rather than a literal id, like the default
                        // branch.
                        UIManager.ShowUI(m_Data.GetParamList(0), null);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(2003127); //活动暂未开启！
                    }
                }
                break;
            case 516:
                {
                    DateTime curDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                    if (curDate >= GameManager.gameManager.ServerCfg.CardJiBanActivityStartTime && curDate < GameManager.gameManager.ServerCfg.CardJiBanActivityEndTime)
                    {
                        // Even inside the window, the tab switch happens only if UI 516 is already
                        // open; it is not opened here.
                        if (UIManager.GetUIByUIInfo(516) != null)
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_CardChangeTabToFanPai);
                        }

                    }
                    else
                    {
                        MessageTipManager.ShowTips(2003127); //活动暂未开启！
                    }
                }
                break;
            case 340:
                {
                    DateTime curDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                    int activityType = m_Data.GetParamList(1);
                    // Parameter 1 picks which festival window to check (1 or 2). Any other value
                    // does nothing, but the shared tail still runs.
                    switch (activityType)
                    {
                        case 1:
                            {
                                if (curDate >= GameManager.gameManager.ServerCfg.FestivalShopStart3 && curDate < GameManager.gameManager.ServerCfg.FestivalShopEnd3)
                                {
                                    UIManager.ShowUI(340, (bSync, vParam) =>
                                    {
                                        CEventManager.Instance.FireEvent(EEventType.Event_OpenShop3);
                                    });
                                }
                                else
                                {
                                    MessageTipManager.ShowTips(2003127); //活动暂未开启！
                                }
                            }
                            break;
                        case 2:
                            {
                                if (curDate >= GameManager.gameManager.ServerCfg.FestivalDropStart3 && curDate < GameManager.gameManager.ServerCfg.FestivalDropEnd3)
                                {
                                    UIManager.ShowUI(340, (bSync, vParam) =>
                                    {
                                        CEventManager.Instance.FireEvent(EEventType.Event_OpenDrop3);
                                    });
                                }
                                else
                                {
                                    MessageTipManager.ShowTips(2003127); //活动暂未开启！
                                }
                            }
                            break;
                    }
                }
                break;
            case 519:
                {
                    UIManager.ShowUI(519, (bSync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 2);
                    });
                }
                break;
            case 385:
                {
                    UIManager.ShowUI(385, (bSync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, m_Data.GetParamList(1));
                    });
                }
                break;
            case 587:
                {
                    if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel >= 5)
                    {
                        UIManager.ShowUI(587);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(8521); //未开启！
                    }
                }
                break;
            case 572:
                {
                    UIManager.ShowUI(572, (bSync, vParam) =>
                    {
                        // The shop panel gets a fixed set of four ids through the event, in the
                        // order written here.
                        CEventManager.Instance.FireEvent(EEventType.Event_SetShopId, 103, 2030641, 25721, 25722);
                    });
                }
                break;
            case 525:
                break;
            case 701:
                {
                    UIManager.ShowUI(701, (bSync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, m_Data.GetParamList(1));
                    });
                }
                break;

            default:
                // Fallback: parameter 0 is shown as a UI id, with no callback.
                UIManager.ShowUI(m_Data.GetParamList(0), null);
                break;
        }

        // These UIs are moved to (5000, 5000) instead of closed, which hides them while keeping
        // their state.
        if (UIManager.GetUIByUIInfo(167) != null)
        {
            UIManager.GetUIByUIInfo(167).transform.localPosition = new Vector3(5000f, 5000f, 0);
        }
        UIManager.CloseUI(78);
        UIManager.CloseUI(283);
        UIManager.CloseUI(157);
        UIManager.CloseUI(213);
        UIManager.CloseUI(352);
        UIManager.CloseUI(296);
        UIManager.CloseUI(360);

        if (UIManager.GetUIByUIInfo(314) != null)
        {
            UIManager.GetUIByUIInfo(314).transform.localPosition = new Vector3(5000f, 5000f, 0);
        }
        if (UIManager.GetUIByUIInfo(225) != null)
        {
            UIManager.GetUIByUIInfo(225).transform.localPosition = new Vector3(5000f, 5000f, 0);
        }
        if (UIManager.GetUIByUIInfo(331) != null)
        {
            UIManager.GetUIByUIInfo(331).transform.localPosition = new Vector3(5000f, 5000f, 0);
        }
        if (UIManager.GetUIByUIInfo(326) != null)
        {
            UIManager.GetUIByUIInfo(326).transform.localPosition = new Vector3(5000f, 5000f, 0);
        }
        if (UIManager.GetUIByUIInfo(399) != null)
        {
            UIManager.GetUIByUIInfo(399).transform.localPosition = new Vector3(5000f, 5000f, 0);
        }
    }

    /// <summary>
    /// 是否尚未购买投资
    /// </summary>
    /// <param name="Index"></param>
    /// <returns></returns>
    public bool GetYuanBaoInvest(int Index)
    {
        // Mission data 1018 is a bit mask of bought investments, and a clear bit means not bought.
        // For example, Index 3 tests mask 8: a stored value of 5 (binary 101) gives 0, so this
        // returns true. C# uses only the low 5 bits of an int shift count, so Index should be 0 to
        // 31.
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1018) & (1 << Index)) == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// td_syh_yuan_bao_invest配置表
    /// 是否有推送的珍宝投资
    /// </summary>
    /// <returns></returns>
    public bool IsCanYuanBaoInvest()
    {
        // Mission data 1017 holds the current investment period id. If no investment type row
        // matches it, there is nothing to push.
        int nTimeID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1017);
        if (FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(nTimeID) == null)
        {
            return false;
        }
        List<FB_SYHYuanBaoInvest> ListInvest = FB_SYHYuanBaoInvestProvider.Instance.ListData;
        for (int i = 0; i < ListInvest.Count; i++)
        {
            // Row ids pack period and slot as period × 100 + slot. For example, id 1203 gives
            // period 12 and slot 3, and slot 3 is then tested in the bought mask.
            int temp = ListInvest[i].ID / 100;
            if (temp == nTimeID)
            {
                int nLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                int nIndex = ListInvest[i].ID % 100;
                // Returns at the first unbought slot of the current period; false means every slot
                // is bought or the period has no rows.
                if (GetYuanBaoInvest(nIndex))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Passed to the shop helper as its close callback; it closes the tip UI only while UIManager
    /// reports one is showing.
    /// </summary>
    private void CloseSopThreePanel()
    {
        if (UIManager.Instance().HaveSopThreeTipPanel)
        {
            UIManager.Instance().CloseOrOpenTipUI(false);
        }
    }
    /// <summary>
    /// 判断是否开启了全民溺敌活动
    /// </summary>
    /// <returns></returns>
    private bool IsOpenRank()
    {
        // The open date is cut to midnight before the day offset is added.
        DateTime serverOpenDateTime = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
        FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(8002);
        // The offset is at least 9 days: config 8002 replaces it only when its Param is above 9.
        // For example, Param 5 keeps 9 and Param 12 gives 12.
        int day = 9;
        if (config.Param > 9)
        {
            day = config.Param;
        }
        serverOpenDateTime = serverOpenDateTime.AddDays(day);             // 开服第X天开启
        DateTime curDate = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        TimeSpan datespan = serverOpenDateTime - curDate;
        // The cast truncates toward zero, so true lasts until a full day past the deadline. At 0.5
        // days past, TotalDays is -0.5 and casts to 0, so it returns true. At 1.2 days past it
        // casts to -1, so it returns false.
        if ((int)datespan.TotalDays >= 0)
        {
            return true;
        }
        return false;
    }

    private void OpenUIOnCall_Auction(bool bSucc, object[] param)
    {
        // ShowUI callback for the auction UI; param[0] is the item id passed in from OnOpenUI.
        int itemId = Convert.ToInt32(param[0]);
        GameManager.gameManager.AuctionManager.GotoItemId = itemId;
        // m_WantBuyIndex is the fallback; it is overwritten below when the item's auction type
        // appears in its class's type list.
        GameManager.gameManager.AuctionManager.GotoType = m_WantBuyIndex;

        List<FB_AuctionItem> ListItem = FB_AuctionItemProvider.Instance.ListData;
        for (int i = 0; i < ListItem.Count; i++)
        {
            if (ListItem[i].ID == itemId)
            {
                FB_AuctionClass auctionClass = FB_AuctionClassProvider.Instance.GetDataById(ListItem[i].AuctionClass);
                // GotoType becomes the position of the item's AuctionType within its class's type
                // list. For example, a list of 5, 7, 9 and a type of 7 give 1.
                for (int j = 0; j < auctionClass.TypeListLength; j++)
                {
                    if (auctionClass.GetTypeList(j) == ListItem[i].AuctionType)
                    {
                        GameManager.gameManager.AuctionManager.GotoType = j;
                        return;
                    }
                }
                // Only the first row with the matching ID is used. If its type isn't in the list,
                // the fallback value stays.
                break;
            }
        }
    }
    /// <summary>
    /// Callback given to the auto-search path; the first argument must be a boxed int role base id,
    /// or the cast throws.
    /// </summary>
    private void OnSelectNPC(object[] vParams)
    {
        int RoleBaseID = (int)vParams[0];
        Obj_Character npcObj = Singleton<ObjManager>.Instance.FindObjCharacterInSceneByRoleBaseId(RoleBaseID);
        // If the NPC isn't in the scene when the path finishes, nothing is selected.
        if (npcObj != null)
        {
            Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(npcObj);
        }
    }
}
