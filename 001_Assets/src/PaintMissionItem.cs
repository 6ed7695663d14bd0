/*
 * Drives one row of a painting mission list. The row shows the mission's name, description,
 * experience reward and progress, and keeps a sort key so the list can group rows by state.
 * InitItem wires the row's widgets on first use, renders the mission and picks which of the three
 * buttons is visible. After that, UpdateCurState re-renders the row when an event with its id
 * arrives. One button sends a reward request to the server. The other resolves a get-path table
 * row and sends the player to a UI, a pathfinding target or an activity, then closes or shifts a
 * fixed set of other panels.
 */
using System;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;

internal class PaintMissionItem : ComponentBase
{
    /// <summary>
    /// Shown only while progress is below the target. Its click handler is BeStrongBtnOnClick,
    /// bound in InitInspector.
    /// </summary>
    private GameObject m_BeStrongBtn;

    private UILabel m_CurProgress;
    /// <summary>
    /// Mission ID of the row; -1 means InitItem has not yet set it. UpdateCurState ignores events
    /// whose id differs from this value, and LingQuBtnOnClick sends it as the reward tab id.
    /// </summary>
    private int m_curId = -1;
    private UILabel m_missionName;
    private UILabel m_missionDesc;
    private UILabel m_addExpCount;
    /// <summary>
    /// Sort key built as state group times 100 plus mission ID. InitItem and UpdateCurState
    /// overwrite it, so a value set through the property lasts only until the next refresh.
    /// </summary>
    private int m_SortIndex;

    public int SortIndex
    {
        get { return m_SortIndex; }
        set { m_SortIndex = value; }
    }

    private GameObject m_lingQuBtn;
    private GameObject m_allreadyGetBtn;
    private GameObject m_lingQuEffectRoot;
    private FB_ShenWangZhanJiaPaintingMiss m_MissionBase;
    /// <summary>
    /// Doubles as the guard that makes widget lookup and button binding in InitInspector run once
    /// per component.
    /// </summary>
    private AttributeList vScripy;

    /// <summary>
    /// Takes widgets by fixed position from the attribute list: slots 1 to 8 of the GameObject list
    /// (slot 0 is not read here) and slots 0 and 1 of the button list. Rearranging the prefab's
    /// list breaks these indices.
    /// </summary>
    private void InitInspector()
    {
        // Guarding on vScripy keeps click delegates from being added a second time when InitItem
        // is called again for a reused row.
        if (vScripy == null)
        {
            vScripy = GetAttrList();

            List<GameObject> objList = vScripy.m_lstGameObj;
            m_missionName = objList[1].GetComponent<UILabel>();
            m_missionDesc = objList[2].GetComponent<UILabel>();
            m_CurProgress = objList[3].GetComponent<UILabel>();
            m_BeStrongBtn = objList[4];
            m_lingQuBtn = objList[5];
            m_allreadyGetBtn = objList[6];
            m_lingQuEffectRoot = objList[7];
            m_addExpCount = objList[8].GetComponent<UILabel>();

            vScripy.m_lstUIButton[0].onClick.Add(new EventDelegate(BeStrongBtnOnClick));
            vScripy.m_lstUIButton[1].onClick.Add(new EventDelegate(LingQuBtnOnClick));
        }

        // Runs on every call, outside the guard, so a reward effect turned on by SetLingQuEffet is
        // hidden again whenever the row is re-initialised.
        m_lingQuEffectRoot.SetActive(false);
    }

    /// <summary>
    /// Registers for the state event at creation as well as on enable, going through the same
    /// method.
    /// </summary>
    public override void Awake()
    {
        OnEnable();
    }

    public override void OnEnable()
    {
        // UpdateCurState receives every Event_UpdatePaintMissionItemState broadcast and filters by
        // mission id itself.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdatePaintMissionItemState, UpdateCurState);
    }

    public override void OnDisable()
    {
        // Must pair with the registration in OnEnable, so a disabled or destroyed row no longer
        // handles state updates.
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdatePaintMissionItemState, UpdateCurState);
    }

    public override void OnDestroy()
    {
        // Destruction reuses OnDisable so the event handler is released even if the object is
        // destroyed while enabled.
        OnDisable();
    }

    /// <summary>
    /// Repeats the state branch of InitItem for an already initialised row. It needs m_MissionBase
    /// to have been set by InitItem, because it reads MissNum from it.
    /// </summary>
    private void UpdateCurState(int id)
    {
        // Events carry a mission id and are broadcast to every row, so only the row whose id
        // matches updates.
        if (m_curId != id)
        {
            return;
        }

        SMDPaintingRewData data = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetSMDPaintingRewData(m_curId);
        // A RewStatus of 1 counts as claimed; every other value counts as not claimed.
        bool isRewarded = data.RewStatus == 1;

        // The target counts as reached at equality. For example, num 5 with MissNum 5 takes this
        // branch.
        if (data.num >= m_MissionBase.MissNum)
        {
            // NGUI colour tags: the current count uses the reached colour, followed by a
            // differently coloured "/target". For num 5 and MissNum 5 the label reads 5/5.
            m_CurProgress.text = string.Format("[5FFFB9]{0}[-][FFE9C0]/{1}[-]", data.num, m_MissionBase.MissNum);
            m_BeStrongBtn.SetActive(false);

            if (isRewarded)
            {
                // Group 3: reached and claimed.
                m_SortIndex = 3;
                m_allreadyGetBtn.SetActive(true);
                m_lingQuBtn.SetActive(false);
            }
            else
            {
                // Group 1: reached but not yet claimed, so the claim button is shown.
                m_SortIndex = 1;
                m_allreadyGetBtn.SetActive(false);
                m_lingQuBtn.SetActive(true);
            }
        }
        else
        {
            // Group 2: still in progress. The count is wrapped in a different colour tag than in
            // the reached case.
            m_SortIndex = 2;
            m_CurProgress.text = string.Format("[FF5D6B]{0}[-][FFE9C0]/{1}[-]", data.num, m_MissionBase.MissNum);
            m_BeStrongBtn.SetActive(true);
        }
        // Final key is group*100 + id. For mission 7: claimable gives 107, in progress 207,
        // claimed 307. The groups stay in separate ranges only while IDs are between 0 and 99.
        m_SortIndex *= 100;
        m_SortIndex += m_curId;
    }

    /// <summary>
    /// Entry point for showing a mission. It binds widgets first so the label and button fields
    /// exist before they are written. Passing null leaves the row's texts and buttons unchanged.
    /// </summary>
    public void InitItem(FB_ShenWangZhanJiaPaintingMiss vMissionBase)
    {
        InitInspector();
        // Stored before the null check, so a null argument clears the mission that
        // BeStrongBtnOnClick and UpdateCurState read.
        m_MissionBase = vMissionBase;
        if (m_MissionBase == null)
        {
            return;
        }

        m_missionName.text = vMissionBase.MissName;
        m_missionDesc.text = vMissionBase.Desc;
        m_addExpCount.text = vMissionBase.AddExp.ToString();

        // All three buttons are hidden first, because the branches below only switch on the ones
        // they need. This clears state left over from a previous mission shown in the same row.
        SetAllBtnFalse();

        // Set before the player data lookup, which is keyed by this ID. Setting it also makes
        // later state events for this mission reach the row.
        m_curId = vMissionBase.ID;
        SMDPaintingRewData data = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetSMDPaintingRewData(m_curId);
        bool isRewarded = data.RewStatus == 1;

        // Same rule as UpdateCurState: progress at or above MissNum counts as reached.
        if (data.num >= m_MissionBase.MissNum)
        {
            m_CurProgress.text = string.Format("[5FFFB9]{0}[-][FFE9C0]/{1}[-]", data.num, m_MissionBase.MissNum);
            m_BeStrongBtn.SetActive(false);

            if (isRewarded)
            {
                m_SortIndex = 3;
                m_allreadyGetBtn.SetActive(true);
                m_lingQuBtn.SetActive(false);
            }
            else
            {
                m_SortIndex = 1;
                m_allreadyGetBtn.SetActive(false);
                m_lingQuBtn.SetActive(true);
            }
        }
        else
        {
            m_SortIndex = 2;
            m_CurProgress.text = string.Format("[FF5D6B]{0}[-][FFE9C0]/{1}[-]", data.num, m_MissionBase.MissNum);
            m_BeStrongBtn.SetActive(true);
        }
        // Same sort key formula as UpdateCurState, here using the argument's ID, which equals
        // m_curId at this point.
        m_SortIndex *= 100;
        m_SortIndex += vMissionBase.ID;
    }

    private void SetAllBtnFalse()
    {
        m_BeStrongBtn.SetActive(false);
        m_allreadyGetBtn.SetActive(false);
        m_lingQuBtn.SetActive(false);
    }

    /// <summary>
    /// Turns the reward effect on. It stays visible until the next InitInspector call, which
    /// happens on the next InitItem.
    /// </summary>
    public void SetLingQuEffet()
    {
        m_lingQuEffectRoot.SetActive(true);
    }

    /// <summary>
    /// The click sound plays before any check, so it also plays when no mission is bound.
    /// </summary>
    public void BeStrongBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        if (m_MissionBase == null)
        {
            return;
        }

        // The mission's GetPathBaseId picks the table row that says where the button leads. If no
        // row exists, only the closing of UIs 470, 471 and 474 at the end runs.
        FB_GetPathBase m_Data = FB_GetPathBaseProvider.Instance.GetDataById(m_MissionBase.GetPathBaseId);

        if (m_Data != null)
        {
            // A FuncBaseID of -1 means the path is not gated by a function unlock.
            if (m_Data.FuncBaseID != -1)
            {
                // The function is locked when its bit in the player's FunctionOpen flags is not
                // set. The player gets a tip and the method returns without navigating and without
                // the closes at the end.
                if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, m_Data.FuncBaseID) == false)
                {
                    // Function 83 chooses its tip by ChangeJobLevel. Levels 0, 1 and 2 each have
                    // their own tip ID; any other level shows nothing before the return.
                    if (m_Data.FuncBaseID == 83)
                    {
                        int level =
                        GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel;
                        switch (level)
                        {
                            case 0:
                                MessageTipManager.ShowTips(350009);
                                break;
                            case 1:
                                MessageTipManager.ShowTips(350010);
                                break;
                            case 2:
                                MessageTipManager.ShowTips(350011);
                                break;
                        }
                    }
                    else
                    {
                        // Other locked functions show the LockedTipsID from their function table
                        // row. If the row is missing, they return silently.
                        FB_FunctionBase funBase = FB_FunctionBaseProvider.Instance.GetDataById(m_Data.FuncBaseID);
                        if (funBase != null)
                        {
                            MessageTipManager.ShowTips(funBase.LockedTipsID);
                        }
                    }

                    return;
                }
            }
            // The table's integer Type is cast to the private enum below. A value outside 0 to 5
            // matches no case and skips straight to the UI 230 check.
            switch ((EGetPathType)m_Data.Type)
            {
                case EGetPathType.Type_OpenUI:
                    {
                        // UI 331 is closed, and UI 351 too if it is open, before OnOpenUI opens
                        // the target UI.
                        UIManager.CloseUI(331, true);
                        if (UIManager.GetUIByUIInfo(351))
                        {
                            UIManager.CloseUI(351, true);
                        }
                        OnOpenUI(m_Data);
                        UIManager.CloseAllTipUI();
                        break;
                    }
                case EGetPathType.Type_AutoFindWay:
                    {
                        // Parameters 0, 2 and 3 of the path row build the search point. Parameter
                        // 1 is passed to BuildPath along with OnSelectNPC as its callback.
                        AutoSearchPoint vPoint = new AutoSearchPoint(m_Data.GetParamList(0), m_Data.GetParamList(2), m_Data.GetParamList(3));
                        vPoint.ChangeSenceType = 2;

                        GameManager.gameManager.AutoSearch.BuildPath(vPoint, true, true, 2.0f, OnSelectNPC, m_Data.GetParamList(1));
                        UIManager.CloseAllTipUI();
                        // After pathfinding starts, the most recently cached UI is popped off the
                        // stack and closed, then the current UI, if there is one (-1 means none).
                        if (UIManager.Instance().m_CacheLastUIIds.Count > 0)
                        {
                            UIManager.CloseUI(UIManager.Instance().m_CacheLastUIIds.Pop());
                        }
                        if (UIManager.Instance().m_CurUIId != -1)
                        {
                            UIManager.CloseUI(UIManager.Instance().m_CurUIId);
                        }
                        break;
                    }
                case EGetPathType.Type_Activity:
                    {
                        UIManager.CloseUI(360, true);
                        // If UI 142 is already open, the jump event fires at once. Otherwise it
                        // fires in the ShowUI callback, so the panel exists before it receives the
                        // event.
                        if (UIManager.GetUIByUIInfo(142) != null)
                        {
                            // Activities that IsFuLiDaTingActivity accepts all jump with the fixed
                            // value 56 instead of their own parameter 0.
                            if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.IsFuLiDaTingActivity(
                                m_Data.GetParamList(0)))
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
                            UIManager.ShowUI(142, (vsync, vParam) =>
                            {
                                if (GameManager.gameManager.PlayerDataPool.FuLiDaTing.
                                    IsFuLiDaTingActivity(m_Data.GetParamList(0)))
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
                            // UI 270 is not closed. Its transform is moved to local position
                            // 5000,5000, so it stays loaded but away from its usual position. The
                            // same pattern is used elsewhere in this class.
                            UIManager.GetUIByUIInfo(270).transform.localPosition = new Vector3(5000, 5000, 0);
                        }
                        UIManager.CloseAllTipUI();
                        break;
                    }
                case EGetPathType.Type_CardHeCheng:
                    {
                        int vCardId = m_Data.GetParamList(0);
                        FB_CardBase vData = FB_CardBaseProvider.Instance.GetDataById(vCardId);
                        // An unknown card ID returns here, which also skips the UI 230 check and
                        // the closes at the end.
                        if (vData == null)
                        {
                            return;
                        }

                        CardGamePanel.GetCurrentTab();
                        CEventManager.Instance.FireEvent(EEventType.Event_CloseCardTipsPanel);
                        CEventManager.Instance.FireEvent(EEventType.Event_ShowCardCompoundDlg, vData.ID);
                        break;
                    }
                case EGetPathType.Type_PeiShiHeCheng:
                    {
                        UIManager.ShowUI(211, (vsync, vParam) =>
                        {
                            // The inlay data's current item is set inside the callback, after UI
                            // 211 has opened.
                            GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = m_Data.GetParamList(0);
                        });
                        if (UIManager.GetUIByUIInfo(427) != null)
                        {
                            UIManager.GetUIByUIInfo(427).transform.localPosition = new Vector3(5000, 5000, 0);
                        }
                        break;
                    }
                case EGetPathType.Type_ActivityAndCopySceneEnterUI:
                    {
                        // JumpItemLevel is set before UI 142 opens, so the value is already in
                        // place when the panels below handle the jump.
                        GameManager.gameManager.PlayerDataPool.JumpItemLevel = m_Data.GetParamList(1);
                        // The calls are nested: UI 142 opens and gets the activity jump, then UI
                        // 314 opens and gets the enter panel event with the activity table row for
                        // parameter 0. The row may be null if that ID is missing from the table.
                        UIManager.ShowUI(142, (vsync, vParam) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_ActivityJump, m_Data.GetParamList(0));
                            FB_ActivityBase vData = FB_ActivityBaseProvider.Instance.GetDataById(m_Data.GetParamList(0));
                            UIManager.ShowUI(314, (vsync1, vParam1) =>
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_TaiGuJiTanXu, vData);
                            });
                        });
                        if (UIManager.GetUIByUIInfo(270) != null)
                        {
                            UIManager.GetUIByUIInfo(270).transform.localPosition = new Vector3(5000, 5000, 0);
                        }
                        UIManager.CloseAllTipUI();
                        break;
                    }
            }

            // After any navigation that did not return early, an open UI 230 is told to record a
            // return jump.
            if (UIManager.GetUIByUIInfo(230))
            {
                CEventManager.Instance.FireEvent(EEventType.Event_SetJumpIdForReturn);
            }
        }
        // These three UIs are closed whenever the method does not return early, including when no
        // path row was found.
        UIManager.CloseUI(470, true);
        UIManager.CloseUI(471, true);
        UIManager.CloseUI(474, true);
    }

    /// <summary>
    /// Treats parameter 0 of the path row as the target UI ID and parameter 1 (sometimes 2) as a
    /// tab or sub-panel selector. Most cases fire the selection event inside the ShowUI callback,
    /// so the panel exists before it is told what to show.
    /// </summary>
    private void OnOpenUI(FB_GetPathBase vData)
    {
        // This is a second name for the same path row, used by most of the cases below.
        FB_GetPathBase m_Data = vData;

        // A target of -1 returns before the switch, which also skips the panel cleanup at the end
        // of the method.
        if (vData.GetParamList(0) == -1)
        {
            return;
        }

        switch (vData.GetParamList(0))
        {
            // Opening UI 107 also shuts the tip UI when the UIManager reports that one is present.
            case 107:
                {
                    UIManager.ShowUI(107, null);
                    if (UIManager.Instance().HaveSopThreeTipPanel)
                    {
                        UIManager.Instance().CloseOrOpenTipUI(false);
                    }

                    break;
                }
            case 142:
                {
                    UIManager.ShowUI(142, (vsync, vparam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitActivityItemList, 1);
                    });

                    break;
                }
            case 250:
                {
                    // Parameter 1 of -1 opens UI 250 with no sub-panel. Value 1 is gated by story
                    // progress. Any other value is cached as the sub-panel to switch to.
                    if (vData.GetParamList(1) == -1)
                    {
                        UIManager.ShowUI(250);
                        break;
                    }

                    {
                        if (vData.GetParamList(1) == 1)
                        {
                            // Sub-panel 1 needs the storyline mission data value to be at least
                            // 101. At 100 the player gets tip 1662125 instead.
                            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_DungeonBattleTime_StoryLine_Id)
                                >= 101)
                            {
                                UIManager.ShowUI(250, (vsync, vParam) =>
                                {
                                    UIManager.AddCacheUIInfo(1);
                                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                });
                            }
                            else
                            {
                                MessageTipManager.ShowTips(1662125);
                            }
                        }
                        else
                        {
                            UIManager.ShowUI(250,
                                (vsync, vParam) =>
                                {
                                    UIManager.AddCacheUIInfo(vData.GetParamList(1));
                                    CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                                });
                        }
                    }
                    break;
                }
            case 211:
                {
                    UIManager.ShowUI(211, null);
                    break;
                }
            case 231:
                {
                    // Cases 231 and 309 return when Utils.IsInOtherWorld is true, so nothing opens
                    // and the cleanup below is skipped.
                    if (Utils.IsInOtherWorld())
                    {
                        return;
                    }
                    UIManager.ShowUI(231, WorldBossUILogic.OnItemBtnClick, vData.GetParamList(1));
                    break;
                }
            case 16:
                {
                    // UI 77 reacts only to parameter 1 values 1 and 4. Any other value opens
                    // nothing but still runs the cleanup.
                    if (m_Data.GetParamList(1) == 1)
                    {
                        UIManager.ShowUI(77, (bSuccess, objs) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_SwitchToAchievementPanel, -1);
                        });
                    }
                    else if (m_Data.GetParamList(1) == 4)
                    {
                        // For tab 4, the tab is cached on UI 77 before opening, and two events
                        // follow in the callback.
                        UIManager.AddCacheUIInfoToUI(77, 4);
                        UIManager.ShowUI(77, (bSuccess, objs) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 4);
                            CEventManager.Instance.FireEvent(EEventType.Event_ShowJuHunDecomposePanel);
                        });
                    }
                    break;
                }
            case 309:
                {
                    if (Utils.IsInOtherWorld())
                    {
                        return;
                    }

                    // Sub-panel 4 of UI 309 has a level gate. Level 99 shows tip 14516 and
                    // returns; level 100 passes.
                    if (m_Data.GetParamList(1) != 4)
                    {
                        UIManager.ShowUI(309, (vsync, vParam) =>
                        {
                            UIManager.AddCacheUIInfoToUI(309, m_Data.GetParamList(1));
                            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                        });
                    }
                    else
                    {
                        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 100)
                        {
                            MessageTipManager.ShowTips(14516);
                            return;
                        }
                        UIManager.ShowUI(309, (vsync, vParam) =>
                        {
                            UIManager.AddCacheUIInfoToUI(309, m_Data.GetParamList(1));
                            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                        });
                    }
                    break;
                }
            case 286:
                {
                    if (m_Data.GetParamList(1) == 3)
                    {
                        UIManager.ShowUI(286, (vsync, vParam) =>
                       {
                           CEventManager.Instance.FireEvent(EEventType.Event_ShowShenQiRenZhu);
                       });
                    }
                    else
                    {
                        UIManager.ShowUI(286, null);
                    }
                    break;
                }
            case 256:
                {
                    UIManager.ShowUI(256, (vsync, vParam) =>
                    {
                        UIManager.AddCacheUIInfoToUI(256, m_Data.GetParamList(1));
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    });
                    break;
                }
            case 45:
                {
                    // When UI 45 is not open, it is opened and the sub-panel is cached right away,
                    // outside the callback. A parameter of -1 becomes 0.
                    if (UIManager.GetUIByUIInfo(45) == null)
                    {
                        UIManager.ShowUI(45, (vsync, vParam) =>
                        {
                            return;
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
                        // When UI 45 is already open, its open tips and chapter details are
                        // closed. The tab it came from decides which shop-origin value is stored,
                        // then tab 3 is selected.
                        CardGamePanel.TabType currentTabType = CardGamePanel.GetCurrentTab();
                        CEventManager.Instance.FireEvent(EEventType.Event_CloseCardTipsPanel);
                        CEventManager.Instance.FireEvent(EEventType.Event_CloseChapterDetailPanel);
                        if (currentTabType == CardGamePanel.TabType.CardExpand)
                        {
                            GameManager.gameManager.PlayerDataPool.CardGameData.GoToCardShopType =
                                CardGameData.eGoToCardShopType.FromCardTab;
                        }
                        else if (currentTabType == CardGamePanel.TabType.StarPicture)
                        {
                            GameManager.gameManager.PlayerDataPool.CardGameData.GoToCardShopType =
                                CardGameData.eGoToCardShopType.FromStarPictureTab;
                            // Only the StarPicture origin also asks for a panel to open.
                            GameManager.gameManager.PlayerDataPool.CardGameData.ShouldOpenPanel = true;
                        }
                        CEventManager.Instance.FireEvent(EEventType.Event_SetCardGamePanelTab, 3);
                    }

                    break;
                }
            case 49:
                {
                    UIManager.AddCacheUIInfoToUI(49, m_Data.GetParamList(1));
                    UIManager.ShowUI(49, null);
                    break;
                }
            case 230:
                {
                    // The artifact shown by UI 230 is reset to -1 before the UI opens and switches
                    // to the cached sub-panel.
                    GameManager.gameManager.PlayerDataPool.ArtifactData.ShowArtifactId = -1;
                    UIManager.ShowUI(230, (vsync, vParam) =>
                    {
                        UIManager.AddCacheUIInfo(m_Data.GetParamList(1));
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    });
                    break;
                }
            case 86:
                {
                    UIManager.ShowUI(86, (vsync, vParam) =>
                   {
                       // Parameter 1 chooses which event carries parameter 2: 0 fires the pet soul
                       // event, 1 fires the item button event, and other values fire nothing.
                       if (m_Data.GetParamList(1) == 0)
                       {
                           CEventManager.Instance.FireEvent(EEventType.Event_ShowPetSoulPanel, m_Data.GetParamList(2));
                       }
                       if (m_Data.GetParamList(1) == 1)
                       {
                           CEventManager.Instance.FireEvent(EEventType.Event_OnItemButtonClick, m_Data.GetParamList(2));
                       }
                   });
                    break;
                }
            case 92:
                {
                    UIManager.ShowUI(92, (vsync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_IntegralItemBtnClick, m_Data.GetParamList(1));
                    });
                    break;
                }
            case 17:
                {
                    UIManager.AddCacheUIInfoToUI(17, m_Data.GetParamList(1));
                    UIManager.ShowUI(17, (vsync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    });
                    break;
                }
            case 341:
                {
                    UIManager.ShowUI(341, (vsync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_IntegralItemBtnClick, m_Data.GetParamList(1));
                    });
                    break;
                }
            case 77:
                {
                    UIManager.AddCacheUIInfoToUI(77, m_Data.GetParamList(1));
                    UIManager.ShowUI(77, (vsync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    });
                    break;
                }
            case 100:
                {
                    UIManager.ShowUI(100, (vsync, vParam) =>
                   {
                       CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, m_Data.GetParamList(1));
                   });
                    break;
                }
            case 169:
                {
                    // A guild ID of at least 1 counts as membership. ID 0 shows tip 1671026; case
                    // 512 uses the same rule.
                    if (GameManager.gameManager.PlayerDataPool.GuildId >= 1L)
                    {
                        UIManager.ShowUI(169, null);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(1671026);
                    }
                    break;
                }
            case 506:
                {
                    // DestinyUI.jumpId is static and set before opening. Parameter 2 is cached on
                    // UI 506 only after it opens.
                    DestinyUI.jumpId = m_Data.GetParamList(1);
                    UIManager.ShowUI(506, (vsync, vParam) =>
                   {
                       UIManager.AddCacheUIInfoToUI(506, m_Data.GetParamList(2));
                   });
                    break;
                }
            case 313:
                {
                    if (m_Data.GetParamList(1) == 1)
                    {
                        // DateTime ticks are 100 ns, so multiplying by 10000 turns the server time
                        // in milliseconds into ticks. For example, 1 ms becomes 10000 ticks.
                        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                        // Only the year, month and day of the server open date are kept, so the
                        // time of day is dropped.
                        DateTime th = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year,
                            GameManager.gameManager.ServerCfg.ServerOpenDate.Month,
                            GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                        DateTime seventh = th.AddDays(7);
                        // The limit is midnight of the open day plus 7 days. If the server opened
                        // on day D at any hour, the tip shows from day D+7 at 00:00. Before that,
                        // the shop event fires only if UI 313 is already open.
                        if (now >= seventh)
                        {
                            MessageTipManager.ShowTips(2080013);
                        }
                        else
                        {
                            if (UIManager.GetUIByUIInfo(313))
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_OpenKaiFuActivityZheKouShop);
                            }
                        }
                    }
                    else if (m_Data.GetParamList(1) == 2)
                    {
                        UIManager.ShowUI(313, null);
                    }
                    break;
                }
            case 512:
                {
                    if (GameManager.gameManager.PlayerDataPool.GuildId >= 1L)
                    {
                        UIManager.ShowUI(512, null);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(1671026);
                    }
                    break;
                }
            case 515:
                {
                    ServerConfig cfg = GameManager.gameManager.ServerCfg;
                    DateTime sTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                    // Both windows are half-open: the start time is inside and the end time is
                    // outside. Outside the window, tip 2003127 is shown.
                    if (sTime >= cfg.CardTreasureHuntStartTime
                        && sTime < cfg.CardTreasureHuntEndTime)
                    {
                        // Parameter 0 is 515 at this point, so this opens UI 515.
                        UIManager.ShowUI(m_Data.GetParamList(0), null);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(2003127);
                    }
                    break;
                }
            case 516:
                {
                    DateTime sTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                    if (sTime >= GameManager.gameManager.ServerCfg.CardJiBanActivityStartTime
                        && sTime < GameManager.gameManager.ServerCfg.CardJiBanActivityEndTime)
                    {
                        // Inside the window, nothing opens. The event fires only if UI 516 is
                        // already open.
                        if (UIManager.GetUIByUIInfo(516) != null)
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_CardChangeTabToFanPai);
                        }
                    }
                    else
                    {
                        MessageTipManager.ShowTips(2003127);
                    }
                    break;
                }
            case 340:
                {
                    DateTime sTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                    int vTabId = m_Data.GetParamList(1);
                    // Tab 1 checks the shop window and tab 2 the drop window; each fires its own
                    // event after UI 340 opens. Other tab values do nothing.
                    switch (vTabId)
                    {
                        case 1:
                            if (sTime >= GameManager.gameManager.ServerCfg.FestivalShopStart3
                                && sTime < GameManager.gameManager.ServerCfg.FestivalShopEnd3)
                            {
                                UIManager.ShowUI(340, (vsync, vParam) =>
                                {
                                    CEventManager.Instance.FireEvent(EEventType.Event_OpenShop3);
                                });
                            }
                            else
                            {
                                MessageTipManager.ShowTips(2003127);
                            }
                            break;
                        case 2:
                            if (sTime >= GameManager.gameManager.ServerCfg.FestivalDropStart3
                                && sTime < GameManager.gameManager.ServerCfg.FestivalDropEnd3)
                            {
                                UIManager.ShowUI(340, (vsync, vParam) =>
                                {
                                    CEventManager.Instance.FireEvent(EEventType.Event_OpenDrop3);
                                });
                            }
                            else
                            {
                                MessageTipManager.ShowTips(2003127);
                            }
                            break;
                    }
                    break;
                }
            case 519:
                {
                    UIManager.ShowUI(519, (vsync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, 2);
                    });
                    break;
                }
            case 385:
                {
                    UIManager.ShowUI(385, (vsync, vParam) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, m_Data.GetParamList(1));
                    });
                    break;
                }
            case 587:
                {
                    // A ChangeJobLevel of at least 5 opens UI 587; a lower level shows tip 8521.
                    if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel >= 5)
                    {
                        UIManager.ShowUI(587, null);
                    }
                    else
                    {
                        MessageTipManager.ShowTips(8521);
                    }
                    break;
                }
            case 572:
                {
                    UIManager.ShowUI(572, (vsync, vParam) =>
                        CEventManager.Instance.FireEvent(EEventType.Event_SetShopId, 103, 2030641, 25721, 25722));
                    break;
                }
            case 592:
                {
                    // If UI 592 is open, the sub-panel is cached and switched at once. Otherwise
                    // this happens after it opens.
                    if (UIManager.GetUIByUIInfo(592) != null)
                    {
                        UIManager.AddCacheUIInfo(m_Data.GetParamList(1));
                        CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                    }
                    else
                    {
                        UIManager.ShowUI(592, (vsync, vParam) =>
                        {
                            UIManager.AddCacheUIInfo(m_Data.GetParamList(1));
                            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
                        });
                    }

                    break;
                }
            case 586:
                {
                    // The scene display flag is turned off before UI 586 opens.
                    CEventManager.Instance.FireEvent(EEventType.Event_SetNeedShowScene, false);
                    UIManager.ShowUI(586);
                    break;
                }
            // UI 525 opens nothing here, but the panel cleanup below still runs.
            case 525:
                break;
            default:
                // Any ID not listed above is opened directly, with no sub-panel.
                UIManager.ShowUI(m_Data.GetParamList(0), null);
                break;
        }

        // After a navigation that did not return early, a fixed set of UIs is closed and others
        // are moved to local position 5000,5000 if they exist, so they stay loaded but away from
        // their usual position.
        if (UIManager.GetUIByUIInfo(167) != null)
        {
            UIManager.GetUIByUIInfo(167).transform.localPosition = new Vector3(5000, 5000, 0);
        }
        UIManager.CloseUI(78, true);
        UIManager.CloseUI(283, true);
        UIManager.CloseUI(157, true);
        UIManager.CloseUI(213, true);
        UIManager.CloseUI(352, true);
        UIManager.CloseUI(296, true);
        UIManager.CloseUI(360, true);
        if (UIManager.GetUIByUIInfo(314) != null)
        {
            UIManager.GetUIByUIInfo(314).transform.localPosition = new Vector3(5000, 5000, 0);
        }
        if (UIManager.GetUIByUIInfo(225) != null)
        {
            UIManager.GetUIByUIInfo(225).transform.localPosition = new Vector3(5000, 5000, 0);
        }
        if (UIManager.GetUIByUIInfo(331) != null)
        {
            UIManager.GetUIByUIInfo(331).transform.localPosition = new Vector3(5000, 5000, 0);
        }
        if (UIManager.GetUIByUIInfo(326) != null)
        {
            UIManager.GetUIByUIInfo(326).transform.localPosition = new Vector3(5000, 5000, 0);
        }
        if (UIManager.GetUIByUIInfo(399) != null)
        {
            UIManager.GetUIByUIInfo(399).transform.localPosition = new Vector3(5000, 5000, 0);
        }
    }

    /// <summary>
    /// Callback for the pathfinding request. Element 0 must be an int NPC role base ID, because the
    /// cast fails on any other type.
    /// </summary>
    private void OnSelectNPC(object[] vParams)
    {
        int npcid = (int)vParams[0];

        // The true argument is passed through to the scene lookup. If no matching character is
        // found, nothing is selected.
        Obj_Character vObj = Singleton<ObjManager>.Instance.FindObjCharacterInSceneByRoleBaseId(npcid, true);

        if (vObj != null)
        {
            Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(vObj, true);
        }
    }

    /// <summary>
    /// Only sends a request with the row's mission ID and type 1. Buttons and sort key change only
    /// when UpdateCurState or InitItem runs again.
    /// </summary>
    private void LingQuBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        CG_GetPaintingReward vNetData = new CG_GetPaintingReward();
        vNetData.TabId = m_curId;
        vNetData.Type = 1;
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    /// <summary>
    /// Values match the Type column of the get-path table, which BeStrongBtnOnClick casts to this
    /// enum. Changing a number changes which branch a table row takes.
    /// </summary>
    private enum EGetPathType
    {
        Type_OpenUI = 0,        // 用于打开对应界面
        /// <summary>
        /// Uses four path parameters: 0, 2 and 3 for the search point and 1 for the NPC passed to
        /// OnSelectNPC.
        /// </summary>
        Type_AutoFindWay = 1,
        Type_Activity = 2,      // 福利大厅的活动跳转
        Type_CardHeCheng = 3,   // 卡牌合成
        Type_PeiShiHeCheng = 4,  // 合成配饰
        Type_ActivityAndCopySceneEnterUI = 5, // 跳转到活动和战斗界面
    }
}
