/*
 * Drives the stage-select screen. OnEnable sends a rank request and subscribes to two events, and
 * Event_TianDaoShengYuanPanel runs Init. Init builds one tag per table row, derives each tag's
 * stage state from mission flags, highlights one tag and scrolls to it, while
 * Event_ActiveTianDaoShengYuan moves the highlight and toggles the no-entry marker. The
 * highlighted tag is the shared state: the enter and sweep buttons each scan the grid for it and
 * turn its child index into table IDs (index + 960 for the copy-scene limit row, index + 1 for the
 * stage row). Update redraws the daily attempt counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class TianDaoShengYuanPanel : ComponentBase
{
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_CanEnter;
    private GameObject m_NoEnter;
    private GameObject m_Tag;
    private UILabel m_Label;
    private UILabel m_CountLabel;
    private const int MaxShaoDang = 8;
    private UICommonTitle m_ComTitle;
    /// <summary>
    /// Number of stage rows, read once in Awake. MoveTo and the button scans use it as the tag
    /// count.
    /// </summary>
    private int nMaxCount = 0;
    public override void Awake()
    {
        InitAttr();
        nMaxCount = FB_TianDaoShengYuanProvider.Instance.ListData.Count;
        OnEnable();
        m_Label.text = StrDictionary.GetClientDictionaryString(190003);
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    private void InitAttr()
    {
        AttributeList list = GetAttrList();
        m_ScrollView = list.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = list.m_lstGameObj[1].GetComponent<UIGrid>();
        m_CanEnter = list.m_lstGameObj[2];
        m_NoEnter = list.m_lstGameObj[3];
        m_Tag = list.m_lstGameObj[4];
        m_ComTitle = CheckAndAddComp<UICommonTitle>(list.m_lstGameObj[5]);
        m_ComTitle.Init(374, showRefreshBtn: false);
        m_Label = list.m_lstLabel[0];
        m_CountLabel = list.m_lstLabel[1];

        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOpen));
        list.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickShaoDang));
    }

    public override void OnEnable()
    {
        CG_OpenTianDaoShengYuanRank vSend = new CG_OpenTianDaoShengYuanRank();
        vSend.OpenType = false;
        NetworkSystem.Instance.SendMessage(vSend);

        CEventManager.Instance.RegisterEvent(EEventType.Event_TianDaoShengYuanPanel, Init);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ActiveTianDaoShengYuan, UpdateTagInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TianDaoShengYuanPanel, Init);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ActiveTianDaoShengYuan, UpdateTagInfo);
    }

    public override void OnDestroy()
    {
        OnDisable();
        m_ScrollView = null;
        m_Grid = null;
        m_CanEnter = null;
        m_NoEnter = null;
        m_Tag = null;
        m_Label = null;
        m_CountLabel = null;
    }

    public void Init()
    {
        bool bFlag = true;
        // ActiveIndex ends as the ID of the last row in stage 1, 2 or 4 and picks the tag to
        // highlight. MoveIndex is a child index for MoveTo. bFlag stays true until the first row
        // whose previous row has neither flag set.
        int ActiveIndex = 1;
        int MoveIndex = 1;
        List <FB_TianDaoShengYuan> cInfo = FB_TianDaoShengYuanProvider.Instance.ListData;
        for (int i = 0; i < cInfo.Count; i++)
        {
            FB_TianDaoShengYuan cTemp = cInfo[i];
            if (cTemp != null)
            {
                GameObject vBase = NGUITools.AddChild(m_Grid.gameObject, m_Tag, false);
                TianDaoShengYuanTag vTag = CheckAndAddComp<TianDaoShengYuanTag>(vBase);

                // A row is in stage 1 when its MFIDS flag is set and in stage 2 when only MFIDA is
                // set. Otherwise the previous row decides: 4 if its MFIDS is set, 5 if only its
                // MFIDA is set, 5 for the first row where neither is set, and 6 for later rows
                // like that. Row ID 1 with no flags stays 3.
                int nStage = 3;
     
                if(GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)cTemp.MFIDS))
                {
                    ActiveIndex = cTemp.ID;
                    nStage = 1;
                }
                else if(GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)cTemp.MFIDA))
                {
                    ActiveIndex = cTemp.ID;
                    nStage = 2;
                }
                else
                {
                    nStage = 3;
                    if (cTemp.ID != 1)
                    {
                        FB_TianDaoShengYuan cLastTemp = FB_TianDaoShengYuanProvider.Instance.GetDataById(cTemp.ID - 1);
                        if (cLastTemp != null)
                        {
                            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)cLastTemp.MFIDS))
                            {
                                ActiveIndex = cTemp.ID;
                                nStage = 4;
                            }
                            else if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)cLastTemp.MFIDA))
                            {
                                nStage = 5;
                            }
                            else
                            {
                                if (bFlag)
                                {
                                    nStage = 5;
                                    bFlag = false;
                                    // Child index is ID - 1, so ID - 2 is the previous tag; for ID
                                    // 4 the view scrolls to child 2.
                                    MoveIndex = cTemp.ID - 2;
                                }
                                else
                                {
                                    nStage = 6;
                                }                      
                            }
                        }
                    }
                }
                vTag.Init(cTemp.ID, nStage);
            }
        }
        m_Grid.Reposition();
        // Tag n sits at child n - 1, matching the row order of the loop above. If no row
        // qualified, ActiveIndex stays 1 and the first tag is highlighted.
        CheckAndAddComp<TianDaoShengYuanTag>(m_Grid.transform.GetChild(ActiveIndex - 1).gameObject).SetActiveBg(true);
        // No locked row was found, so the view scrolls to the last tag.
        if(bFlag)
        {
            MoveIndex = nMaxCount - 1;
        }
        MoveTo(MoveIndex);  
    }

    public override void Update()
    {
        // The value packs a day stamp in value / 100 and the attempts used that day in value %
        // 100. When the stamp differs from the refresh time, the full 2 attempts show. Example:
        // matching stamp with low part 1 gives 1/2.
        int nCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)961);
        int nRefreshTime = TimeCheckHelp.CheckRefreshTime(nCount / 100, ERefreshType.ERT_Day);
        int CurCount = 0;
        int MaxCount = 2;
        if (nCount / 100 != nRefreshTime)
        {
            CurCount = MaxCount;
        }
        else
        {
            CurCount = MaxCount - nCount % 100;
        }
        // The first colour tag is used while attempts remain, and the second once the count
        // reaches 0 or below.
        string strTemp = "[5FFFB9]";
        if(CurCount <= 0)
        {
            strTemp = "[FF5D6B]";
        }
        m_CountLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(46305, strTemp + CurCount.ToString() + "/" + MaxCount);
    }

    /// <summary>
    /// Scrolls so that the tag two places after nId, clamped to the last tag, comes into view,
    /// using a 308-unit pitch. Example: nId 5, 10 tags, view width 1000, clip offset 0. End is 7,
    /// and 7 * 308 = 2156 exceeds 1000, so nX = 1156 + 154 = 1310 and the panel springs to x =
    /// -1310. If the condition fails, nX stays 0 and the panel springs to 0.
    /// </summary>
    public void MoveTo(int nId)
    {
        GameObject vTemp = m_Grid.GetChild(nId).gameObject;
        int End = nId + 2;
        if(End > nMaxCount - 1)
        {
            End = nMaxCount - 1;
        }
        float nX = 0;
        UIPanel uPanel = m_ScrollView.GetComponent<UIPanel>();
        if(uPanel.GetViewSize().x - uPanel.clipOffset.x < End * 308)
        {
            nX = End * 308 - uPanel.GetViewSize().x;
            if(nId == nMaxCount - 1)
            {
                // The last tag gets an extra half pitch of 154.
                nX += 154;
            }
            nX += 154;
        }      
        SpringPanel.Begin(m_ScrollView.gameObject, new Vector3(-nX, 0, 0), 1000);
    }

    public void UpdateTagInfo(int nIndex)
    {
        // Only one tag may keep the highlight, because the buttons find the selected child by
        // scanning for it.
        for (int i = 0; i < m_Grid.transform.childCount; i++)
        {
            CheckAndAddComp<TianDaoShengYuanTag>(m_Grid.transform.GetChild(i).gameObject).SetActiveBg(false);
        }
        CheckAndAddComp<TianDaoShengYuanTag>(m_Grid.transform.GetChild(nIndex - 1).gameObject).SetActiveBg(true);
        m_NoEnter.SetActive(false);
        // The first stage never shows the no-entry marker. Other stages show it in stage 5 or 6,
        // the states Init gives when the previous row's MFIDS is not set.
        if(nIndex != 1)
        {
            if(CheckAndAddComp<TianDaoShengYuanTag>(m_Grid.transform.GetChild(nIndex - 1).gameObject).nStage == 5 || CheckAndAddComp<TianDaoShengYuanTag>(m_Grid.transform.GetChild(nIndex - 1).gameObject).nStage == 6)
            {
                m_NoEnter.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Checks in order: the current scene row, whether copy scenes may be entered from it, scene
    /// type and ID, player level, daily attempts and copy-scene cooldown. It then requests entry; a
    /// failed check shows a tip or just returns.
    /// </summary>
    public void OnClickOpen()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        FB_SceneClass cInfo = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (cInfo == null)
        {
            LogModule.ErrorLog("表 FB_SceneClass ID 為 " + GameManager.gameManager.RunningScene + " 的數據不存在！");
            return;
        }
        if (cInfo.CanEnterCopyScene == false)
        {
            MessageTipManager.ShowTips(2003188);
            return;
        }
        if (cInfo.Type == 2 || cInfo.SceneID == 101)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }
        int Id = 0;
        // The last highlighted child wins; with none, Id stays 0 and the first stage is used.
        for (int i = 0; i < nMaxCount; i++)
        {
            if(CheckAndAddComp<TianDaoShengYuanTag>(m_Grid.GetChild(i).gameObject).ActiveBg.activeSelf)
            {
                Id = i;
            }
        }
        // Limit rows are numbered from 960, so child index 2 reads row 962.
        FB_CopySceneLimit vFB_CopySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(Id + 960);
        if (vFB_CopySceneLimit == null)
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < vFB_CopySceneLimit.MinLvl)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(8548, ""));
            return;
        }
        int attendTimes = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vFB_CopySceneLimit.MDId);
        int refreshTime = TimeCheckHelp.CheckRefreshTime(attendTimes / 100, ERefreshType.ERT_Day);
        // Uses the same packing as Update. Entry is blocked only when the stamp is today's and the
        // used count exceeds AttendTimes.
        if (attendTimes / 100 == refreshTime && (attendTimes % 100) > vFB_CopySceneLimit.AttendTimes)
        {
            MessageTipManager.ShowTips(24022);
            return;
        }
        if (GameManager.gameManager.IsCopySceneCD(vFB_CopySceneLimit.Id, true))
        {
            return;
        }
        // Bag capacity is taken as 500, and fewer than 20 free slots needs confirmation. Example:
        // 485 items leave 15 free, so the box opens and passes the limit Id on to OnClickOkOpen.
        if (500 - GameManager.gameManager.PlayerDataPool.BenYuanData.BagList.Count < 20)
        {
            MessageBoxLogic.OpenOKCancelBox(
                StrDictionary.GetClientDictionaryString(191103),
                (string)null,
                new MessageBoxLogic.OnOKClickParam(OnClickOkOpen),
                null,
                vFB_CopySceneLimit.Id
            );
        }
        else
        {
            CG_RequestGoToCopyScene vSend = new CG_RequestGoToCopyScene();
            vSend.CopySceneId = vFB_CopySceneLimit.Id;
            NetworkSystem.Instance.SendMessage(vSend);
        }
    }

    void OnClickOkOpen(object param)
    {
        CG_RequestGoToCopyScene vSend = new CG_RequestGoToCopyScene();
        // param is the limit Id handed to the confirm box by OnClickOpen.
        vSend.CopySceneId = (int)param;
        NetworkSystem.Instance.SendMessage(vSend);
    }

    public void OnClickClose()
    {
        UIManager.CloseUI(374);
    }

    /// <summary>
    /// Sweep entry. Checks that the stage row exists and that the player meets the level from
    /// mop-up row 10. It goes straight to OnClickOk when MFIDS is set, asks for confirmation when
    /// only MFIDA is set, and otherwise shows a tip.
    /// </summary>
    public void OnClickShaoDang()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        int Id = 0;
        for (int i = 0; i < nMaxCount; i++)
        {
            if (CheckAndAddComp<TianDaoShengYuanTag>(m_Grid.GetChild(i).gameObject).ActiveBg.activeSelf)
            {
                Id = i;
            }
        }
        // Stage rows use child index + 1 as their ID.
        FB_TianDaoShengYuan cTemp = FB_TianDaoShengYuanProvider.Instance.GetDataById(Id + 1);
        if (cTemp == null)
        {
            return;
        }
        if (FB_MopUpBaseProvider.Instance.GetDataById(10) == null)
        {
            return;
        }
        int vMinLevel = 0;
        FB_MopUpBase vFB_MopUpBase = FB_MopUpBaseProvider.Instance.GetDataById(10);
        if (vFB_MopUpBase != null)
        {
            vMinLevel = vFB_MopUpBase.LimitLvl;
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < vMinLevel)
        {
            MessageTipManager.ShowTips(24042, vMinLevel);
            return;
        }
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)cTemp.MFIDS))
        {
            OnClickOk(null);
        }
        else if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)cTemp.MFIDA))
        {          
            MessageBoxLogic.OpenOKCancelBox(
            StrDictionary.GetClientDictionaryString(191101),
              (string)null,
              new MessageBoxLogic.OnOKClickParam(OnClickOk));
        }
        else
        {
            MessageTipManager.ShowTips(191100);
        }
    }

    /// <summary>
    /// Runs the final sweep checks before opening the sweep UI: scene, limit row, activity row,
    /// mop-up level, daily rounds, and at least 8 free slots out of 500.
    /// </summary>
    void OnClickOk(object param)
    {
        FB_SceneClass cInfo = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (cInfo == null)
        {
            return;
        }
        if (cInfo.Type == 2 || cInfo.SceneID == 101)
        {
            MessageTipManager.ShowTips(24018);
            return;
        }
        int Id = 0;
        for(int i = 0; i < nMaxCount; i++)
        {
            if(CheckAndAddComp<TianDaoShengYuanTag>(m_Grid.GetChild(i).gameObject).ActiveBg.activeSelf)
            {
                Id = i;
            }
        }
        FB_CopySceneLimit vCopySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(Id + 960);
        if(vCopySceneLimit == null)
        {
            return;
        }
        FB_ActivityBase vActivityBase = FB_ActivityBaseProvider.Instance.GetDataById(vCopySceneLimit.ActivityID);
        if (vActivityBase == null)
        {
            return;
        }
        int vMinLevel = 0;
        FB_MopUpBase vFB_MopUpBase = FB_MopUpBaseProvider.Instance.GetDataById(vActivityBase.MopUpID);
        if (vFB_MopUpBase != null)
        {
            vMinLevel = vFB_MopUpBase.LimitLvl;
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < vMinLevel)
        {
            MessageTipManager.ShowTips(24042, vMinLevel);
            return;
        }
        int times = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCopySceneLimit.MDId);
        int BuyTimes = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vCopySceneLimit.BuyAttendTimesMDID);
        int nRefreshTime = TimeCheckHelp.CheckRefreshTime(times / 100, ERefreshType.ERT_Day);
        // Blocked when the stamp is today's and the used count has reached the activity's Rounds.
        bool Flag = times / 100 == nRefreshTime && times % 100 >= vActivityBase.Rounds;
        if (Flag)
        {
            MessageTipManager.ShowTips(24022);
            return;
        }
        if (500 - GameManager.gameManager.PlayerDataPool.BenYuanData.BagList.Count < 8)
        {
            MessageTipManager.ShowTips(191102);
            return;
        }
        // The event fires in the ShowUI callback so that the shown UI can receive both rows; the
        // trailing 0 is passed as is.
        UIManager.ShowUI(225, (bool bSync, object[] vParam) => {
            CEventManager.Instance.FireEvent<FB_CopySceneLimit, FB_ActivityBase, int>(EEventType.Event_InitMopUpNeedUI, vCopySceneLimit, vActivityBase, 0);
        });
    }

    public void OnClickHelp()
    {
        // The table text holds literal backslash-n sequences, which are turned into real line
        // breaks here.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(190001).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(190000));
    }
}
