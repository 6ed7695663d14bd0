/*
 * A detail panel for one trial boss. It shows the boss's fake-object model, reward items, drop
 * text and today's attempt count, and offers solo, team, auto-match and mop-up entry. The panel
 * learns which boss to show only through Event_UpdateBossCopySceneInfo: InitCopySceneInfo turns
 * the ID into a table row and InitBossInfo renders it. vBossInfo stays null until then, so the
 * solo and team handlers do nothing before it is set. The entry handlers check level, job and team
 * state, then either send CG_RequestGoToCopyScene or route the player to team screens, and fire
 * Event_SetScrollViewEnable true so the boss list becomes usable again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Games.GlobeDefine;
using Games.FakeObject;
using Shark;

public class BossCopySceneInfo : ComponentBase
{
    UITexture m_TexFakeObj;

    UIScrollView m_CopySceneGiftScrollView;

    UIGrid m_CopySceneGiftGrid;

    GameObject m_CopySceneGiftItemObj;


    GameObject itemRoot01;

    FakeObject m_BigIcon;

    UILabel m_levelTips;
    UILabel m_CopySceneName;
    UILabel m_DropDic;
    UILabel m_BossName;
    UILabel m_CountLable2;

    FB_ShiLianBoss vBossInfo;

    const int TotalCount = 3;

    private UICommonTitle m_title;

    GameObject m_SaoDangBtn;

    private void InitInspector()
    {
        // Widgets are taken by fixed index from the AttributeList lists. The count label is at
        // label index 4, after the other four labels.
        List<UnityEngine.GameObject> vGameObjList = transform.GetComponent<AttributeList>().m_lstGameObj;

        m_CopySceneGiftScrollView = vGameObjList[0].GetComponent<UIScrollView>();

        m_CopySceneGiftGrid = vGameObjList[1].GetComponent<UIGrid>();

        m_CopySceneGiftItemObj = vGameObjList[2];
        m_title = this.CheckAndAddComp<UICommonTitle>(vGameObjList[3]);
        m_title.Init(252, true, false, MONEYTYPE.MONEY_GOLDCRYSTAL, MONEYTYPE.MONEY_LIFE,
       MONEYTYPE.MONEY_GOLD, MONEYTYPE.INVALID);
        m_SaoDangBtn= vGameObjList[4];
        List<UILabel> vLabelList = transform.GetComponent<AttributeList>().m_lstLabel;

        m_CountLable2 = vLabelList[4];

        m_levelTips = vLabelList[0];

        m_CopySceneName = vLabelList[1];

        m_DropDic = vLabelList[2];

        m_BossName = vLabelList[3];

        List<UITexture> vTextureList = transform.GetComponent<AttributeList>().m_lstTexture;

        m_TexFakeObj = vTextureList[0];

        if (null == itemRoot01)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        List<UIButton> vUIBtnLit = transform.GetComponent<AttributeList>().m_lstUIButton;

        // Button order in the prefab list: auto-match, team, mop-up, solo.
        vUIBtnLit[0].onClick.Add(new EventDelegate(AutoBtnOnClick));
        vUIBtnLit[1].onClick.Add(new EventDelegate(TeamBtnOnClick));
        vUIBtnLit[2].onClick.Add(new EventDelegate(SaoDanngOnClick));
        vUIBtnLit[3].onClick.Add(new EventDelegate(SingleBtnOnClick));
    }

    public override void Awake()
    {
        InitInspector();
        // The mop-up button is hidden on every open. The count check below also hides it when no
        // attempts remain.
        m_SaoDangBtn.SetActive(false);
        int mValue = 0;
        // Same packed value as in BossCopyScene: the day stamp is above the last three digits and
        // the used count is in them. Counts from an earlier day read as 0.
        int Iday = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_CommonBossReset) / 1000;
        if (Shark.TimeCheckHelp.CheckRefreshTime(Iday, Shark.ERefreshType.ER_Refresh_NewDay) == Iday)
        {

            mValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_CommonBossReset) % 1000;
        }
        else
        {
            mValue = 0;
        }

        int LeftCount = TotalCount - mValue;
        if (LeftCount < 0)
        {
            LeftCount = 0;
        }
        string mStrCode = "[5FFFB9]";
        if (LeftCount <= 0)
        {
            mStrCode = "[FF5D6B]";
            m_SaoDangBtn.SetActive(false);
        }
        if (mValue > TotalCount)
        {
            mValue = TotalCount;
        }
        m_CountLable2.text = StrDictionary.GetClientDictionaryString_WithNameSex(97001, mStrCode + mValue.ToString(), TotalCount.ToString());
        // The model is drawn by the scene's fake-object camera, and its render texture is shown in
        // this UITexture.
        m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        // Closing from the title bar then unlocks the boss list through CloseBtn.
        m_title.closeCallBack = CloseBtn;
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateBossCopySceneInfo, InitCopySceneInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateBossCopySceneInfo, InitCopySceneInfo);
    }

    public override void OnDestroy()
    {
        if (null != m_BigIcon)
        {
            // The model is hidden only if InitBossInfo ever created it.
            m_BigIcon.HideFakeObj(true);
        }
    }

    public void InitCopySceneInfo(int Index)
    {
        // Index is the boss ID the list item sent. An unknown ID returns early and leaves the
        // previous boss's content on screen.
        FB_ShiLianBoss mData = FB_ShiLianBossProvider.Instance.GetDataById(Index);
        if (null == mData)
        {
            return;
        }
        InitBossInfo(mData);
    }
    /// <summary>
    ///  初始化镜像谁人
    /// </summary>
    /// <param name="vTypeData"></param>
    public void InitBossInfo(FB_ShiLianBoss vTypeData)
    {
        if (null == m_BigIcon)
        {
            // One FakeObject is created lazily and reused for every boss shown in this panel.
            m_BigIcon = new FakeObject();
        }

    
        m_CopySceneName.text = vTypeData.TitalName;
        // If the same model is already loaded it is shown again. Otherwise the model is rebuilt
        // under the scene's fake-object transform.
        if (null != m_BigIcon.FakeObjectById && m_BigIcon.FakeObjectById.Id == vTypeData.FakeObjID)
        {
            m_BigIcon.ShowFakeObj();
        }
        else
        {
            m_BigIcon.initFakeObject(vTypeData.FakeObjID, GameManager.gameManager.ActiveScene.FakeObjTrans);
        }

        NGUITools.HideChildren(m_CopySceneGiftGrid, itemRoot01, 0);

        // Entries of -1 are skipped, so the grid can hold fewer icons than ShowItemIDListLength.
        for (int i = 0; i < vTypeData.ShowItemIDListLength; ++i)
        {
            if (vTypeData.GetShowItemIDList(i) != -1)
            {
                GameObject vIconObj = NGUITools.GetChild(m_CopySceneGiftGrid.gameObject, itemRoot01, m_CopySceneGiftItemObj);

                UIItemCtrl vItemCtrl = this.CheckAndAddComp<UIItemCtrl>(vIconObj);
                Games.Item.CItem nItem = new Games.Item.CItem();
                nItem.ItemId = vTypeData.GetShowItemIDList(i);
                vItemCtrl.ChangeItem(nItem, Utils.GetBitNumOfItemShowTypeList((int)EItemEquipType.EIET_TreasureBowlShow));
                vItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }

        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < vTypeData.LevelLimit)
        {
            m_levelTips.gameObject.SetActive(true);
        }
        else
        {
            m_levelTips.gameObject.SetActive(false);
        }


        // Storing the row here enables the entry handlers, which all read vBossInfo.
        vBossInfo = vTypeData;
        m_BossName.text = vTypeData.BossName;
        m_DropDic.text = StrDictionary.GetClientDictionaryString_WithNameSex(vTypeData.DropDescID);
        // Repositioning after filling lays out only the icons made visible above.
        m_CopySceneGiftGrid.Reposition();
 
    }

    public void TeamBtnOnClick()
    {
        if (vBossInfo != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(CommonAudioEffect.INTERFACE_COMMON_COMMONBUTTON);
            int mMylevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            // Tip 1671018 is shown and nothing is sent when the player is below the boss's level
            // limit.
            if (vBossInfo.LevelLimit > mMylevel)
            {
                MessageTipManager.ShowTips(1671018);
                return;
            }

            //请求组队进入副本

            if (ObjManager.Instance.MainPlayer.IsInTeam())
            {
                // Only the team leader sends the entry request. Other members get tip 1662069 and
                // return early, which leaves the panel open and the list locked.
                if (ObjManager.Instance.MainPlayer.IsTeamLeader())
                {
                    CG_RequestGoToCopyScene vNetData = new CG_RequestGoToCopyScene();

                    vNetData.CopySceneId = vBossInfo.ID;

                    NetworkSystem.Instance.SendMessage(vNetData);
                }else
                {                   
                        MessageTipManager.ShowTips(1662069);
                        return;
                    
                }
                
            }
            else
            {
                // When not in a team, the dialog's OK builds a team for this boss's platform.
                // Execution continues below without waiting, so the panels close at once.
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24023),
                        null, BuildTeam, null, NGUIText.Alignment.Left);
            }
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetScrollViewEnable, true);
            UIManager.CloseUI(UIInfo.RandomListUI, false);
            UIManager.CloseUI(UIInfo.BossCopySceneInfo);
         
        }
    }
    /// <summary>
    /// The table has a single entry, so num 0 yields that dictionary string and any num of 1 or
    /// more yields an empty string.
    /// </summary>
    string IntToChinese(int num)
    {
        string[] units = {             
                StrDictionary.GetClientDictionaryString(60000013)
            };
        string re = "";
        if (num < units.Length)
        {
            re = units[num];
        }
        return re;
    }
    public void SingleBtnOnClick()
    {
        if (vBossInfo != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(CommonAudioEffect.INTERFACE_COMMON_COMMONBUTTON);

            int mMylevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            if (vBossInfo.LevelLimit > mMylevel)
            {
                MessageTipManager.ShowTips(1671018);
                return;
            }
            // The player's change-job level is compared with the scene's ChangeJobLimit below.
            int vChangeJobLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel;
            IntToChinese(vChangeJobLevel);
            FB_CopySceneLimit m_CopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(vBossInfo.ID);
            if (null == m_CopySceneData)
            {
                return;
            }
            // A limit of -1 means no job requirement. With a limit of 2 and a job level of 1, tip
            // 97054 shows 2 and entry stops.
            if (m_CopySceneData.ChangeJobLimit != -1 && m_CopySceneData.ChangeJobLimit > vChangeJobLevel)
            {
                MessageTipManager.ShowTips(97054, m_CopySceneData.ChangeJobLimit);
                return;
            }
            //检测是否在组队

            if (ObjManager.Instance.MainPlayer.IsInTeam())
            {
                // A player in a team must choose first. Both dialog callbacks receive vBossInfo.ID
                // as their parameter, and the return leaves this panel open until the player
                // chooses.
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24033), string.Empty,
                      LeaveTeamAndGoCopyScene, JumpTeamUI, vBossInfo.ID, null, NGUIText.Alignment.Center, -1, -1
                       , StrDictionary.GetClientDictionaryString(1662072), StrDictionary.GetClientDictionaryString(1662073), OnExit);
                return;
            }

            // The solo path sends the request directly, then unlocks the list and closes the
            // random list and this panel.
            CG_RequestGoToCopyScene vNetData = new CG_RequestGoToCopyScene();

            vNetData.CopySceneId = vBossInfo.ID;

            NetworkSystem.Instance.SendMessage(vNetData);
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetScrollViewEnable, true);
            UIManager.CloseUI(UIInfo.RandomListUI, false);
            UIManager.CloseUI(UIInfo.BossCopySceneInfo);
        }
    }

    public void BuildTeam()
    {
        // Uses the boss's TeamPlatformId, so it relies on vBossInfo having been set by
        // InitBossInfo.
        GameManager.gameManager.TeamManager.RequestBuildTeam(vBossInfo.TeamPlatformId);
    }
    public void AutoBtnOnClick()
    {
        // The boss list, this panel and the random list are all closed before a team screen is
        // picked, whichever branch runs.
        UIManager.CloseUI(UIInfo.RandomListUI, false);
        UIManager.CloseUI(UIInfo.BossCopySceneInfo);
        UIManager.CloseUI(UIInfo.BossCopyScene);

        // Not in a team opens auto-match, leader opens the target panel, and member is asked to
        // leave the team. Each branch passes this boss's TeamPlatformId.
        if (!ObjManager.Instance.MainPlayer.IsInTeam())
        {
            UIManager.ShowUI(UIInfo.TeamRootUI, TeamRootUILogic.AutoMatch, vBossInfo.TeamPlatformId);
        }
        else if (ObjManager.Instance.MainPlayer.IsTeamLeader())
        {
            UIManager.ShowUI(UIInfo.TeamRootUI, MyTeamUILogic.ShowTargetPanel, vBossInfo.TeamPlatformId);
        }
        else
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(24009),
                    null, LeaveTeam, null, NGUIText.Alignment.Left);
        }

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetScrollViewEnable, true);
    }

    public void LeaveTeam()
    {
        // The platform ID is stored before the quit request, so it is set for the team manager
        // after the player leaves.
        GameManager.gameManager.TeamManager.SetTeamPlatformId(vBossInfo.TeamPlatformId);
        GameManager.gameManager.TeamManager.RequestQuitTeam(ObjManager.Instance.MainPlayer.GUID);
    }

    public void SaoDanngOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(CommonAudioEffect.INTERFACE_COMMON_COMMONBUTTON);
        FB_SceneClass m_sdata;
        m_sdata = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (null == m_sdata)
            return;
        // Mop-up is refused with tip 24018 while the running scene is a team-boss teaching scene
        // or the equip-cup copy scene.
        if (m_sdata.Type == (int)EClientSceneType.ECS_TeamBossTeach || m_sdata.SceneID == (int)ECopyScene.ECPS_EquipCup)
        {
            MessageTipManager.ShowTips(24018);
            return;
        }

        int mlevel = -1;
        FB_MopUpBase m_fdata;
        // If mop-up row 11 is missing, mlevel stays -1 and the level check always passes.
        m_fdata = FB_MopUpBaseProvider.Instance.GetDataById(11);
        if (null != m_fdata)
        {
            mlevel = m_fdata.LimitLvl;
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < mlevel)
        {
            MessageTipManager.ShowTips(24042, StrDictionary.GetClientDictionaryString(1671017) + (mlevel - 350));
            return;
        }
        FB_CopySceneLimit m_CopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(vBossInfo.ID);
        if (null == m_CopySceneData)
        {
            return;
        }
        // Mop-up requires this scene's PassIndex bit to be set in the player's FunctionOpen flags.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, m_CopySceneData.PassIndex))
        {
            MessageTipManager.ShowTips(24043);
            return;
        }
        FB_ActivityBase m_Data = FB_ActivityBaseProvider.Instance.GetDataById(40);


        // The mop-up dialog is filled only after it is shown, by firing Event_InitMopUpNeedUI with
        // the scene limit row, activity row 40 and 0.
        UIManager.ShowUI(UIInfo.MopUpNeedUI, (bool bSync, object[] vParam) => {

            CEventManager.Instance.FireEvent<FB_CopySceneLimit, FB_ActivityBase, int>(EEventType.Event_InitMopUpNeedUI, m_CopySceneData, m_Data, 0);
        });
    }

    public void CloseBtn()
    {
        // This is the title bar's close callback. It restores the list's scrolling and clicks
        // locked by the item click.
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetScrollViewEnable, true);
    }

    private void LeaveTeamAndGoCopyScene(object param)
    {
        // The param is the boss ID supplied to the dialog. It is passed unchanged to
        // RequestQuitTeam.
        GameManager.gameManager.TeamManager.RequestQuitTeam(param);
        UIManager.CloseUI(UIInfo.RandomListUI, false);
        UIManager.CloseUI(UIInfo.BossCopySceneInfo);
    }
    private void JumpTeamUI(object param)
    {
        // Event_UpdateTeamInfo fires from the show callback, so the team screen refreshes after it
        // opens.
        UIManager.ShowUI(UIInfo.TeamRootUI, (bool bSync, object[] vParam) => {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamInfo);
        }
        );
        UIManager.CloseUI(UIInfo.BossCopySceneInfo);
    }

    /// <summary>
    /// Passed as the dialog's exit callback and does nothing.
    /// </summary>
    private void OnExit()
    {

    }
}
