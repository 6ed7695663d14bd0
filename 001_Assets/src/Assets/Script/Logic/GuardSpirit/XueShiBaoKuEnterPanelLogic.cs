/*
 * Drives the entry panel of a level-tiered copy scene. It lists every FB_XueShiBaoKu row as a
 * selectable tier, preselects the highest tier the player's level reaches, and shows that tier's
 * rewards and level label, and whether sweeping is allowed. LevelLimit holds the chosen tier and
 * is the key every button handler uses to look up the tier row and then its FB_CopySceneLimit row.
 * Btn1 opens team matching, Btn2 enters as team leader or offers to build a team, Btn3 enters
 * alone or after leaving a team, and Btn4 starts a sweep or a purchase of extra attempts.
 * InitEnterPanel must run before the buttons are used, since it builds the list and sets
 * LevelLimit.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Shark;
using System;
using Games.Item;
using Games.Mission;

public class XueShiBaoKuEnterPanelLogic : EnterModelPanelLogic
{
    /// <summary>
    /// Pool roots handed to NGUITools.HideChildren/GetChild: itemRoot03 for tier rows under
    /// m_LimitGift, itemRoot02 for reward items under m_CopySceneGrid; each is created once in
    /// Awake.
    /// </summary>
    private GameObject itemRoot03;
    private GameObject itemRoot02;
    #region Inspector Variables
    private int m_CDTime = 0;               //倒计时时间
    private bool m_bIsCD = false;
    private bool m_bIsEnougth = false;
    private bool m_bCanJoin = false;
    private bool m_IsCD = false;
    /// <summary>
    /// Level key of the selected tier, set by InitLevelLimitByCard and UpdateCardGift and used as
    /// the FB_XueShiBaoKu id by every button handler; Btn2 does nothing while it is 0 or less.
    /// </summary>
    public int LevelLimit { get; set; }
    private UIButton m_Btn4;
    /// <summary>
    /// Activity row given to InitEnterPanel; Btn4 reads its MopUpID for the sweep level requirement
    /// and treats null as no requirement.
    /// </summary>
    FB_ActivityBase vActivityBase = null;
    #endregion

    public override void Awake()
    {
        InitAttr();
        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        // The button at index 5 opens help only when present; index 6 becomes m_Btn4, the sweep
        // button.
        AttributeList t = gameObject.GetComponent<AttributeList>();
        if (t != null)
        {
            if (t.m_lstUIButton.Count > 5 && t.m_lstUIButton[5] != null)
            {
                t.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickHelp));
            }
        }

        m_Btn4 = t.m_lstUIButton[6];
        m_Btn4.onClick.Add(new EventDelegate(Btn4OnClick));
        // Registers the event handlers at once; OnDestroy removes them again through OnDisable.
        OnEnable();
    }

    #region Methods
    #region Unity Callback
    /// <summary>
    /// Each registration here has a matching UnRegister in OnDisable with the same event and
    /// handler; keep both lists in step.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateAfterBuyCopySceneCount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetCardLimitAllFalse, SetMopUpLimitAllFalse);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateCardGift, UpdateCardGift);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GotoTeamInfo, ShowTeamInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateAfterBuyCopySceneCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetCardLimitAllFalse, SetMopUpLimitAllFalse);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateCardGift, UpdateCardGift);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GotoTeamInfo, ShowTeamInfo);
    }

    public override void OnDestroy()
    {
        LogModule.DebugLog("child destroy");

        OnDisable();
    }
    #endregion

    public override void InitEnterPanel(FB_ActivityBase vData, bool bIsCanBuyCount, bool bIsNeedMenPiao)
    {
        // Stored before the base call so Btn4 can read it; the tier list built next sets
        // LevelLimit before the buttons are relabelled.
        vActivityBase = vData;
        base.InitEnterPanel(vData, bIsCanBuyCount, bIsNeedMenPiao);

        InitLevelLimitByCard();

        m_Btn1.SetActive(true);
        m_Btn2.SetActive(true);
        m_Btn3.SetActive(true);
        m_Btn1.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString("#{1671014}");
        m_Btn2.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString("#{1671015}");
        m_Btn3.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString("#{1671016}");
        m_Btn4.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString("#{2010610}");
    }

    /// <summary>
    /// Handler for Event_SetCardLimitAllFalse: clears the selected state of every tier row under
    /// m_LimitGiftTr.
    /// </summary>
    private void SetMopUpLimitAllFalse()
    {
        for (int i = 0; i < m_LimitGiftTr.childCount; i++)
        {
            GameObject go = m_LimitGiftTr.GetChild(i).gameObject;
            ComponentFactory.Inst.GetComponent<MopLinitItem>(go).SetSelectFalse();
        }
    }

    #region 倒计时

    /// <summary>
    /// Builds one MopLinitItem row per table entry, in table order, then selects a tier. Scanning
    /// from the last entry down, the first whose LvlLimit is at or below the player level wins:
    /// with limits 100, 200, 300 and level 250, index 1 is chosen; if none qualifies, index 0 is
    /// used. An empty table only hides the old rows and leaves LevelLimit as it was.
    /// </summary>
    public void InitLevelLimitByCard()
    {
        List<FB_XueShiBaoKu> vXueShiBaoKu = FB_XueShiBaoKuProvider.Instance.ListData;
        List<FB_XueShiBaoKu> vShowXueShiBaoKuDataList = new List<FB_XueShiBaoKu>();
        for (int j = 0; j < vXueShiBaoKu.Count; j++)
        {
            vShowXueShiBaoKuDataList.Add(vXueShiBaoKu[j]);
        }

        //先隐藏所有的资源
        NGUITools.HideChildren(m_LimitGift, itemRoot03);
        if (vShowXueShiBaoKuDataList.Count > 0)
        {
            for (int i = 0; i < vShowXueShiBaoKuDataList.Count; i++)
            {
                GameObject mopUpLimitItemObj = NGUITools.GetChild(m_LimitGift.gameObject, itemRoot03, m_MopUpLimitItemObj);
                MopLinitItem logic = ComponentFactory.Inst.GetComponent<MopLinitItem>(mopUpLimitItemObj);
                if (logic == null)
                {
                    logic = CheckAndAddComp<MopLinitItem>(mopUpLimitItemObj);
                }
                logic.InitByCard(i, vShowXueShiBaoKuDataList[i]);
            }

            int SelectIndex = 0;
            for (int i = vShowXueShiBaoKuDataList.Count - 1; i >= 0; i--)
            {
                if (vShowXueShiBaoKuDataList[i].LvlLimit <= GameManager.gameManager.PlayerDataPool.AttrData.Level)
                {
                    SelectIndex = i;
                    m_LevelLimit.text = vShowXueShiBaoKuDataList[i].LvlLimit + "";

                    //计算可进入的最高等级
                    LevelLimit = vShowXueShiBaoKuDataList[i].LvlLimit;
                    break;
                }
            }

            //滑动列表
            if (SelectIndex >= 4)
            {
                // From index 4 on, the view moves up 100 units per row beyond the third and the
                // clip offset shifts by the same amount so the chosen row stays visible; index 5
                // gives y = 2*100+25 = 225 and clipOffset -200.
                m_LimitScrollView.transform.localPosition = new Vector3(-283, (SelectIndex - 3) * 100 + 25, 0);
                m_LimitScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -(SelectIndex - 3) * 100);
            }

            // Relies on the children of m_LimitGiftTr being in the same order as the entries
            // created above.
            GameObject goo = m_LimitGiftTr.GetChild(SelectIndex).gameObject;
            ComponentFactory.Inst.GetComponent<MopLinitItem>(goo).SetSelectTrue();

            UpdateCardGift(vShowXueShiBaoKuDataList[SelectIndex].LvlLimit);
        }
    }
    #endregion

    #region callback
    /// <summary>
    /// Handler for Event_UpdateCardGift, also called directly after the initial selection; nLevel
    /// is both the new LevelLimit and the FB_XueShiBaoKu id. The label colour shows whether the
    /// player meets nLevel, and levels above 350 are shown as a prefix plus the amount over 350, so
    /// 360 shows the prefix, 10 and the suffix.
    /// </summary>
    private void UpdateCardGift(int nLevel)
    {
        LevelLimit = nLevel;
        FB_XueShiBaoKu vXueShiBaoKu = FB_XueShiBaoKuProvider.Instance.GetDataById(nLevel);

        // 设置等级是否可用
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < nLevel)
        {
            m_LevelLimit.color = Utils.GetColorByString("FF5D6B", false);
        }
        else
        {
            m_LevelLimit.color = Utils.GetColorByString("FBFFFF", false);
        }

        if (nLevel <= 350)
        {
            m_LevelLimit.text = nLevel + StrDictionary.GetClientDictionaryString("#{1671003}");
        }
        else
        {
            m_LevelLimit.text = StrDictionary.GetClientDictionaryString("#{1671017}") + (nLevel - 350) + StrDictionary.GetClientDictionaryString("#{1671003}");
        }


        //先隐藏所有的资源
        NGUITools.HideChildren(m_CopySceneGrid, itemRoot02);
        if (vXueShiBaoKu != null)
        {
            // One reward slot per item id; entries of -1 take no slot.
            List<int> vItemList = hotfix.FB.FBTools.GetListInt(vXueShiBaoKu.GetItemIDList, vXueShiBaoKu.ItemIDListLength);
            for (int i = 0; i < vItemList.Count; i++)
            {
                if (vItemList[i] != -1)
                {
                    GameObject CopySceneGiftItemObj = NGUITools.GetChild(m_CopySceneGrid.gameObject, itemRoot02, m_CopySceneGiftItemObj);

                    UIItemCtrl uiItemCtrl = CheckAndAddComp<UIItemCtrl>(CopySceneGiftItemObj);
                    CItem item = new CItem();
                    item.ItemId = vItemList[i];
                    uiItemCtrl.ChangeItem(item, m_EXPSceneGiftItemBitNum);
                    uiItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
                m_CopySceneScrollView.transform.localPosition = new Vector3(15, 0);
                m_CopySceneScrollView.GetComponent<UIPanel>().clipOffset = new Vector3(-15, 0, 0);

                //布局
                m_CopySceneGrid.Reposition();
            }

            // The sweep button is shown only for tiers whose row allows sweeping; with no row its
            // visibility stays unchanged.
            m_Btn4.gameObject.SetActive(vXueShiBaoKu.IsCanMopUp);
        }
    }

    private void UpdateAfterBuyCopySceneCount()
    {
        UpdateCopyScene();
    }

    /// <summary>
    /// Writes "used/total" into m_CountLimit. Each mission value packs a refresh stamp in value /
    /// 100 and a count in value % 100, and a stamp other than today's refresh time counts as
    /// nothing. For example, count 1234503 and buyMDId 1234502 with refreshTime 12345 give "3/" and
    /// then Rounds + 2. With refreshTime 12346 they give "0/" and then Rounds.
    /// </summary>
    private void UpdateCopyScene()
    {
        int count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyMDId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int refreshTime = TimeCheckHelp.CheckRefreshTime(count / 100, ERefreshType.Day);

        if (count / 100 != refreshTime)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("0/");

            if (buyMDId / 100 != refreshTime)
            {
                sb.Append(m_Data.Rounds);
            }
            else
            {
                sb.Append(m_Data.Rounds + buyMDId % 100);
            }

            string a = sb.ToString();
            MyStrBuilder.Recycle(sb);

            m_CountLimit.text = a;
        }
        else
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(count % 100);
            sb.Append("/");

            if (buyMDId / 100 != refreshTime)
            {
                sb.Append(m_Data.Rounds);
            }
            else
            {
                sb.Append(m_Data.Rounds + buyMDId % 100);
            }

            string a = sb.ToString();
            MyStrBuilder.Recycle(sb);

            m_CountLimit.text = a;
        }
    }


    #endregion
    #endregion

    #region Button CallBack
    /// <summary>
    /// Opens team matching for the selected tier's scene: players with no team get auto-match,
    /// leaders get the target panel, and other members are asked to leave (OK calls LeaveTeam).
    /// Panels 142 and 314 are closed whenever both table rows exist. It also overwrites
    /// m_CopySceneData, which UpdateCopyScene reads.
    /// </summary>
    public override void Btn1OnClick()
    {
        base.Btn1OnClick();
        FB_XueShiBaoKu data = FB_XueShiBaoKuProvider.Instance.GetDataById(LevelLimit);
        if (data == null)
        {
            return;
        }

        m_CopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(data.CopySceneId);
        if (m_CopySceneData == null)
        {
            return;
        }
        if (!Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
        {
            UIManager.ShowUI(125, TeamRootUILogic.AutoMatch, m_CopySceneData.TeamPlatformId);
        }
        else
        {
            if (Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
            {
                UIManager.ShowUI(125, MyTeamUILogic.ShowTargetPanel, m_CopySceneData.TeamPlatformId);
            }
            else
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString("#{24009}"), null,
                    LeaveTeam, null);
            }
        }
        UIManager.CloseUI(142);
        UIManager.CloseUI(314);
    }

    public void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        // The dictionary text has its backslash-n pairs turned into real line breaks.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString("#{8565}").Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString("#{8563}"));
    }

    /// <summary>
    /// Requires LevelLimit within the player level and a passing JugleGotoCopyScene. A leader sends
    /// CG_RequestGoToCopyScene for the tier's scene, a non-leader member gets a tip, and a player
    /// with no team is asked whether to build one, with OK calling BuildTeamByCard. A missing tier
    /// or scene-limit row stops the handler silently.
    /// </summary>
    public override void Btn2OnClick()
    {
        base.Btn2OnClick();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        if (LevelLimit > 0)
        {
            int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            if (LevelLimit > level)
            {
                MessageTipManager.ShowTips(1671018);
                return;
            }
            if (!JugleGotoCopyScene())
            {
                return;
            }
            FB_XueShiBaoKu info = FB_XueShiBaoKuProvider.Instance.GetDataById(LevelLimit);
            if (info == null)
            {
                return;
            }
            FB_CopySceneLimit sceneLimitInfo = FB_CopySceneLimitProvider.Instance.GetDataById(info.CopySceneId);
            if (sceneLimitInfo == null)
            {
                return;
            }
            if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
            {
                if (Singleton<ObjManager>.Instance.MainPlayer.IsTeamLeader())
                {
                    //异步请求直接进入副本
                    CG_RequestGoToCopyScene request = new CG_RequestGoToCopyScene();
                    request.CopySceneId = info.CopySceneId;
                    NetworkSystem.Instance.SendMessage(request);
                }
                else
                {
                    MessageTipManager.ShowTips(1662069);
                }
            }
            else
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString("#{24023}"), null, BuildTeamByCard, null);
            }
        }
    }

    /// <summary>
    /// Reads LevelLimit when OK is pressed, not when the box opened, so a tier change in between
    /// builds the team for the new tier.
    /// </summary>
    public void BuildTeamByCard()
    {
        FB_XueShiBaoKu info = FB_XueShiBaoKuProvider.Instance.GetDataById(LevelLimit);
        if (info == null)
        {
            return;
        }
        GameManager.gameManager.TeamManager.RequestBuildTeam(info.TeamPlatformId);
    }

    /// <summary>
    /// After JugleGotoCopyScene, both table rows and the scene's MinLvl are checked. A team member
    /// gets a box whose OK runs LeaveTeamAndGoCopyScene with the scene id, whose cancel runs
    /// JumpTeamUI and whose close runs OnExit. A player with no team closes panels 142 and 314 and
    /// sends the request at once.
    /// </summary>
    public override void Btn3OnClick()
    {
        base.Btn3OnClick();

        if (!JugleGotoCopyScene())
        {
            return;
        }

        FB_XueShiBaoKu info = FB_XueShiBaoKuProvider.Instance.GetDataById(LevelLimit);
        if (info == null)
        {
            return;
        }
        FB_CopySceneLimit sceneLimitInfo = FB_CopySceneLimitProvider.Instance.GetDataById(info.CopySceneId);
        if (sceneLimitInfo == null)
        {
            return;
        }

        if (sceneLimitInfo.MinLvl > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(8548, ""));
            return;
        }

        if (Singleton<ObjManager>.Instance.MainPlayer.IsInTeam())
        {
            // 播放声音
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

            string str2 = StrDictionary.GetClientDictionaryString("#{24033}");
            MessageBoxLogic.OpenOKCancelBox(str2, string.Empty, LeaveTeamAndGoCopyScene, JumpTeamUI, info.CopySceneId, cancelParam: null, alignment: NGUIText.Alignment.Center, customOk: StrDictionary.GetClientDictionaryString("#{1990001}"), customCancel: StrDictionary.GetClientDictionaryString("#{1671020}"), closeClick: OnExit);
        }
        else
        {
            // 播放声音
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

            UIManager.CloseUI(142);
            UIManager.CloseUI(314);

            CG_RequestGoToCopyScene request = new CG_RequestGoToCopyScene();
            request.CopySceneId = info.CopySceneId;
            NetworkSystem.Instance.SendMessage(request);
        }
    }

    /// <summary>
    /// Sweep handler: it refuses inside copy scenes and scene 101, then checks the activity's sweep
    /// level, the function-open bit at the scene's PassIndex and LevelLimit, each failure showing
    /// its own tip.
    /// </summary>
    void Btn4OnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (sceneClass == null)
        {
            return;
        }
        if (sceneClass.Type == (int)ESceneType.Copy || sceneClass.SceneID == 101)
        {
            MessageTipManager.ShowTips(24018);
            return;
        }

        // Stays -1 when no activity or sweep row is found, so the level check below blocks only a
        // level under -1.
        int m_LimitLevel = -1;
        if (vActivityBase != null)
        {
            FB_MopUpBase m_MopUp = FB_MopUpBaseProvider.Instance.GetDataById(vActivityBase.MopUpID);
            if (m_MopUp != null)
            {
                m_LimitLevel = m_MopUp.LimitLvl;
            }
        }

        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < m_LimitLevel)
        {
            // Requirements above 350 are reported as the amount over 350, as in the label format
            // of UpdateCardGift, so 370 reports 20.
            if (m_LimitLevel > 350)
            {
                MessageTipManager.ShowTips(24054, (m_LimitLevel - 350));
            }
            else
            {
                MessageTipManager.ShowTips(24042, m_LimitLevel);
            }
            return;
        }

        FB_XueShiBaoKu XueShiBaoKuProvider = FB_XueShiBaoKuProvider.Instance.GetDataById(LevelLimit);
        if (XueShiBaoKuProvider == null)
        {
            return;
        }
        m_CopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(XueShiBaoKuProvider.CopySceneId);
        if (m_CopySceneData == null)
        {
            return;
        }

        // 功能开启判断。
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, m_CopySceneData.PassIndex))
        {
            MessageTipManager.ShowTips(24043);
            return;
        }

        if (LevelLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            MessageTipManager.ShowTips(2003184);
            return;
        }

        // Uses the same packed counters as UpdateCopyScene. A use stamp from an earlier refresh
        // goes straight to the sweep. Otherwise, remaining attempts are Rounds minus uses, plus
        // today's purchases when that stamp is current. At exactly zero, purchase window 228 opens
        // instead, or only a tip shows when nothing was bought today and VIPLimitID is -1. With
        // Rounds 3, 3 uses and 2 purchases, 3 + 2 - 3 = 2, so the sweep opens.
        int count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyMDId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int refreshTime = TimeCheckHelp.CheckRefreshTime(count / 100, ERefreshType.Day);

        if (count / 100 == refreshTime)
        {
            if (buyMDId / 100 != refreshTime)
            {
                if (m_Data.Rounds - count % 100 == 0)
                {
                    if (m_CopySceneData.VIPLimitID == -1)
                    {
                        MessageTipManager.ShowTips(24053);
                        return;
                    }

                    UIManager.ShowUI(228, (bSync, vParams) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
            else
            {
                if (m_Data.Rounds + buyMDId % 100 - count % 100 == 0)
                {
                    UIManager.ShowUI(228, (bSync, vParams) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
        }

        // The sweep panel receives the scene row, m_Data and LevelLimit through
        // Event_InitMopUpNeedUI inside the callback given to ShowUI.
        UIManager.ShowUI(225, (bSync, vParam) =>
        {
            // 1. 打开扫荡系统，传入副本数据显示
            CEventManager.Instance.FireEvent(EEventType.Event_InitMopUpNeedUI, m_CopySceneData, m_Data, LevelLimit);
        });
    }
    #endregion
}
