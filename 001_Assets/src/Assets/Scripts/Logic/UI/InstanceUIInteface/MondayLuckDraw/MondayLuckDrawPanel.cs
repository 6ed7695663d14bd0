/*
 * Drives a weekly lucky-draw wheel panel: it shows the prize slots, the task tags that grant draw
 * tickets, the ticket labels and a global or personal list of draw notices. Most data is read from
 * mission data and config tables, and it is refreshed by events registered in OnEnable. A draw
 * click sends a roll request; the roll event feeds SelectItem, which spins the wheel. The end of
 * the spin fires item fly effects, refreshes labels, slots and notices and, for a ten-draw, opens
 * the result panel. isPlaying and isRolling are shared flags that gate the input mask and the
 * skip-animation click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using UnityEngine.UI;
using Games.Item;

class MondayLuckDrawPanel : ComponentBase
{
    /// <summary>
    /// Picks which request SendMessage sends and how UpdateNoticeList filters the rows it gets
    /// back.
    /// </summary>
    enum NoticeType
    {
        GlobalNotice,
        PersonalNotice,   
    }

    private NoticeType m_curNoticeType = NoticeType.GlobalNotice;
    private UIGrid m_missionsGrid;
    private UIScrollView m_missionsScrollView;
    private GameObject m_MissionTag;

    /// <summary>
    /// Prizes from the latest roll, kept index-aligned with m_showStarList; UpdateShowPanel relies
    /// on that pairing when it merges duplicates.
    /// </summary>
    private List<CItem> m_showItemList = new List<CItem>();
    private List<int> m_showStarList = new List<int>();

    private Transform m_itemRoot;

    private UILabel m_leftTicketLabel;
    private UILabel m_baseCountLabel;

    private TweenRotation m_tweenRotate;
    private TweenRotation m_tweenRotate2;

    private GameObject m_checkBox;
    private GameObject m_checkBoxSprite;

    private GameObject m_EffectList;
    private Transform m_EffectListTr;
    private GameObject m_SingleDrawEffect;
    private GameObject m_DrawAllStartEffect;
    private GameObject m_DrawAllEndEffect;
    private GameObject m_NoRecord;
    private GameObject m_GlobalTabBtn;
    private GameObject m_PersonalTabBtn;
    private GameObject m_DrawBtnEffect;

    private bool isDrawAll;

    private UIScrollView m_NoticeScrollView;
    private UIGrid m_NoticeGrid;
    private GameObject m_NocticItemObj;

    /// <summary>
    /// Passed as the second argument to the NGUITools child helpers: itemRoot01 with the notice
    /// grid, itemRoot02 with the mission grid.
    /// </summary>
    GameObject itemRoot01 = null;
    GameObject itemRoot02 = null;



    /// <summary>
    /// isPlaying is set from the draw click until the result is shown and drives playingMask;
    /// isRolling is set only while the wheel animation runs, and OnClickMask needs both.
    /// </summary>
    private bool isPlaying = false;
    private bool isRolling = false;
    private GameObject playingMask;


    /// <summary>
    /// nEndSeat holds the wheel seat (0 to 7) where the current spin stops. m_ac keeps the
    /// single-spin easing curve so it can be restored after a ten-draw swaps in a linear one.
    /// </summary>
    private int m_BitNum;
    private int nEndSeat;
    private AnimationCurve m_ac;

    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        // Passed to every UIItemCtrl.ChangeItem call in UpdateItems.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EShowItemTypeList.EShowType_MondayLuckDraw);

        AttributeList pAttrList = GetAttrList();

        // The attribute list is wired by index in the prefab, so these indices must match the
        // prefab order exactly; a shifted entry puts a wrong object in every later field.
        m_missionsGrid = pAttrList.m_lstGameObj[0].GetComponent<UIGrid>();
        m_missionsScrollView = pAttrList.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_MissionTag = pAttrList.m_lstGameObj[2];
        m_itemRoot = pAttrList.m_lstGameObj[3].GetComponent<Transform>();
        
        // The object at index 4 carries two TweenRotation components told apart by tweenGroup: the
        // first spin and the final settle of a ten-draw. Both must be present, since
        // m_tweenRotate2 is used straight away and m_tweenRotate is read in OnEnable.
        var rotates = pAttrList.m_lstGameObj[4].GetComponents<TweenRotation>();
        for (int i = 0; i < rotates.Length; i++)
        {
            if (rotates[i].tweenGroup == (int)EDrawAnimationType.EDrawAnim_Single)
            {
                m_tweenRotate = rotates[i];                
            }
            else if(rotates[i].tweenGroup == (int)EDrawAnimationType.EDrawAnim_All)
            {
                m_tweenRotate2 = rotates[i];
            }

        }
        // The settle tween of a ten-draw always ends in RealAllTweenOver, so this callback is
        // bound once here. The first tween's callback is set again for each draw in SelectItem.
        m_tweenRotate2.SetOnFinished(RealAllTweenOver);
        
        m_checkBox = pAttrList.m_lstGameObj[5];
        m_checkBoxSprite = pAttrList.m_lstGameObj[6];
        m_NoticeScrollView = pAttrList.m_lstGameObj[7].GetComponent<UIScrollView>();
        m_NoticeGrid = pAttrList.m_lstGameObj[8].GetComponent<UIGrid>();
        m_NocticItemObj = pAttrList.m_lstGameObj[9];
        m_GlobalTabBtn = pAttrList.m_lstGameObj[10];
        m_PersonalTabBtn = pAttrList.m_lstGameObj[11];
        playingMask = pAttrList.m_lstGameObj[12];
        m_EffectList = pAttrList.m_lstGameObj[13];
        m_EffectListTr = m_EffectList.transform;
        m_DrawAllStartEffect = pAttrList.m_lstGameObj[14];
        m_DrawAllEndEffect = pAttrList.m_lstGameObj[15];
        m_DrawBtnEffect = pAttrList.m_lstGameObj[16];
        m_NoRecord = pAttrList.m_lstGameObj[17];
        m_SingleDrawEffect = pAttrList.m_lstGameObj[18];
        m_newIcon = pAttrList.m_lstGameObj[19];

        m_leftTicketLabel = pAttrList.m_lstLabel[0];
        m_baseCountLabel = pAttrList.m_lstLabel[1];

        UIEventListener.Get(pAttrList.m_lstUIButton[0].gameObject).onClick = OnClickClose;
        UIEventListener.Get(pAttrList.m_lstUIButton[1].gameObject).onClick = OnClickSelectReward;
        UIEventListener.Get(pAttrList.m_lstUIButton[2].gameObject).onClick = OnClickDraw;
        UIEventListener.Get(pAttrList.m_lstUIButton[3].gameObject).onClick = OnGlobalTabClick;
        UIEventListener.Get(pAttrList.m_lstUIButton[4].gameObject).onClick = OnPersonalTabClick;
        pAttrList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickMask));
        UIEventListener.Get(m_checkBox).onClick = OnClickCheckBox;

        // OnEnable reads playingMask, m_tweenRotate, m_newIcon and the labels, so it can only run
        // after all the wiring above.
        OnEnable();
    }

    public override void OnEnable()
    {
        // Six handlers are registered here, and OnDisable removes the same six; a new event needs
        // an entry in both places.
        CEventManager.Instance.RegisterEvent(EEventType.Event_MondayLuckDrawRollNewIcon, OnUpdateNewIcon);
        CEventManager.Instance.RegisterEvent(EEventType.Event_MondayLuckDrawRollFail, ResetMask);
        CEventManager.Instance.RegisterEvent<List<MondayLuckDrawNotice>>(EEventType.Event_UpdateMLDNoticeList, UpdateNoticeList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_MondayLuckDrawMissionUpdate, UpdateMissionState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_MondayLuckDrawItemsUpdate, UpdateItems);
        CEventManager.Instance.RegisterEvent<int, List<CItem>, List<int>>(EEventType.Event_MondayLuckDrawRollItem, SelectItem);

        // isDrawAll is not reset on enable, so the ten-draw choice outlives closing the panel and
        // is shown again here.
        SetSelectActive(isDrawAll);

        UpdateMissionState();
        UpdateItems();
        // Setting the global tab also sends a global notice request through SetPanel, so the list
        // is filled again each time the panel opens.
        m_curNoticeType = NoticeType.GlobalNotice;
        SetPanel(NoticeType.GlobalNotice);
        isPlaying = false;
        isRolling = false;

        playingMask.SetActive(isPlaying);
        ResetEffect();

        // Captured before any ten-draw can replace the curve with a linear one in SelectItem.
        m_ac = m_tweenRotate.animationCurve;


        OnUpdateNewIcon();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MondayLuckDrawRollNewIcon, OnUpdateNewIcon);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MondayLuckDrawRollFail, ResetMask);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MondayLuckDrawMissionUpdate, UpdateMissionState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MondayLuckDrawItemsUpdate, UpdateItems);
        CEventManager.Instance.UnRegisterEvent<int, List<CItem>, List<int>>(EEventType.Event_MondayLuckDrawRollItem, SelectItem);
        CEventManager.Instance.UnRegisterEvent<List<MondayLuckDrawNotice>>(EEventType.Event_UpdateMLDNoticeList, UpdateNoticeList);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Shows the new marker if any item row has a ShowNewMDId inside the MondayLuckDraw1 to
    /// MondayLuckDraw18 range, an UnlockLevel the player has reached, and mission data still at 0
    /// for that id.
    /// </summary>
    private void OnUpdateNewIcon()
    {
        bool isShow = false;
        var list = FB_MondayLuckDrawItemProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].ShowNewMDId >= (int)EMissionDataId.EMissionSetId_MondayLuckDraw1 && list[i].ShowNewMDId <= (int)EMissionDataId.EMissionSetId_MondayLuckDraw18)
            {
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= list[i].UnlockLevel)
                {
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(list[i].ShowNewMDId)) == 0)
                    {
                        isShow = true;
                    }
                }
            }
        }
        m_newIcon.SetActive(isShow);

    }
    private GameObject m_newIcon;

    /// <summary>
    /// Hides every per-seat effect under the effect list, plus the single-draw and ten-draw
    /// effects, so no effect from an earlier spin is still showing when the panel opens.
    /// </summary>
    private void ResetEffect()
    {
        for (int i = 0; i < m_EffectListTr.childCount; i++)
        {
            m_EffectListTr.GetChild(i).gameObject.SetActive(false);
        }

        m_SingleDrawEffect.SetActive(false);
        m_DrawAllEndEffect.SetActive(false);
        m_DrawAllStartEffect.SetActive(false);
    }

    private enum EStageType
    {
        Type_Opened,    //已完成
        Type_CanOpen,   //能完成
        Type_NoOpen,    //不能完成
    }

    /// <summary>
    /// Only sends the request; the reply is expected through Event_UpdateMLDNoticeList, which lands
    /// in UpdateNoticeList.
    /// </summary>
    void SendMessage()
    {
        if (m_curNoticeType == NoticeType.GlobalNotice)
        {
            CG_MondayLuckDrawNotice_Ask pMLDInfoCmd = new CG_MondayLuckDrawNotice_Ask();
            NetworkSystem.Instance.SendMessage(pMLDInfoCmd);
        }
        else
        {
            CG_PersonMondayLuckDrawNotice_Ask pMLDInfoCmd = new CG_PersonMondayLuckDrawNotice_Ask();
            NetworkSystem.Instance.SendMessage(pMLDInfoCmd);
        }

    }


    void UpdateNoticeList(List<MondayLuckDrawNotice> vList)
    {
        // Hides the rows of the last list before this one is filled. On a null or empty list the
        // method returns right after, leaving only the no-record marker on.
        NGUITools.HideChildren(m_NoticeGrid, itemRoot01);
        int tempCount = 0;

        if (vList == null || (vList != null && vList.Count == 0))
        {
            m_NoRecord.SetActive(true);
            return;
        }
        else
        {
            m_NoRecord.SetActive(false);
        }


        // The personal list keeps only rows whose UserGuid matches the main player; the global
        // list keeps rows with RewardType 0 or 1. Each shown row adds 55 to tempCount.
        if (m_curNoticeType == NoticeType.PersonalNotice)
        {
            for (int i = 0; i < vList.Count; i++)
            {
                if (Singleton<ObjManager>.Instance.MainPlayer.GUID == vList[i].UserGuid)
                {
                    GameObject newBase = NGUITools.GetChild(m_NoticeGrid.gameObject, itemRoot01, m_NocticItemObj);

                    MondayLuckDrawNoticeItem vActivityBase = this.CheckAndAddComp<MondayLuckDrawNoticeItem>(newBase, true);
                    vActivityBase.InitNotice(vList[i]);
                    tempCount += 55;
                }
            }
        }

        if (m_curNoticeType == NoticeType.GlobalNotice)
        {
            for (int i = 0; i < vList.Count; i++)
            {
                if (vList[i].RewardType <= 1)
                {
                    GameObject newBase = NGUITools.GetChild(m_NoticeGrid.gameObject, itemRoot01, m_NocticItemObj);

                    MondayLuckDrawNoticeItem vActivityBase = this.CheckAndAddComp<MondayLuckDrawNoticeItem>(newBase, true);
                    vActivityBase.InitNotice(vList[i]);
                    tempCount += 55;
                }
            }
        }

        // transform.childCount also counts inactive children, so hidden rows from an earlier fill
        // take part in this nine-row test.
        if (m_NoticeGrid.transform.childCount <= 9)
        {
            m_NoticeGrid.Reposition();
            m_NoticeScrollView.ResetPosition();
        }
        else
        {
            // tempCount starts at 0 and only grows, so this branch runs whenever the grid has more
            // than nine children. With 12 shown rows, tempCount is 660: the scroll view moves up
            // 660 and the panel clip offset moves down 660, so the two shifts cancel and the
            // content keeps its place inside the clip.
            if (tempCount >= 0)
            {
                m_NoticeScrollView.transform.localPosition = new Vector3(0, tempCount);
                m_NoticeScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -tempCount);
                m_NoticeGrid.Reposition();
            }
        }
    }

    /// <summary>
    /// Fills the prize slots from base config row 1. Slots 0 to 2 may be replaced by an item id
    /// stored in mission data (ItemShow1 to ItemShow3), and a value of 0 falls back to the config
    /// list. Slots from 3 on always come from config.
    /// </summary>
    void UpdateItems()
    {
        FB_MondayLuckDrawBase tBaseInfo = FB_MondayLuckDrawBaseProvider.Instance.GetDataById(1);
        if(tBaseInfo == null)
        {
            return;
        }
        
        CItem item01 = new CItem();
        var mData1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_Mon_Lucky_ItemShow1);
        if (mData1 == 0)
        {
            item01.ItemId = tBaseInfo.GetItemList(0);
        }
        else
        {
            item01.ItemId = mData1;
        }

        var tItemInfo01 = FB_MondayLuckDrawItemProvider.Instance.GetDataById(item01.ItemId);
        if(tItemInfo01 == null)
        {
            // A missing item row ends the whole refresh at this point, so the later slots and the
            // draw button effect keep their old state.
            return;
        }

        item01.ItemCount = tItemInfo01.ItemCount;
        // GetChild throws when the index is out of range, so m_itemRoot must have at least three
        // children before these fixed slots are reached.
        GameObject showItemRoot01 = m_itemRoot.GetChild(0).gameObject;
        if (showItemRoot01 != null)
        {
            this.CheckAndAddComp<UIItemCtrl>(showItemRoot01, true).ChangeItem(item01, m_BitNum);
            this.CheckAndAddComp<UIItemCtrl>(showItemRoot01, true).SetBtnOnClickNoneBtnAndNoneGetPath();
        }

        CItem item02 = new CItem();
        var dateil02 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_Mon_Lucky_ItemShow2);
        if (dateil02 == 0)
        {
            item02.ItemId = tBaseInfo.GetItemList(1);
        }
        else
        {
            item02.ItemId = dateil02;
        }
        var tItemInfo02 = FB_MondayLuckDrawItemProvider.Instance.GetDataById(item02.ItemId);
        if (tItemInfo02 == null)
        {
            return;
        }
        item02.ItemCount = tItemInfo02.ItemCount;
        GameObject showItemRoot02 = m_itemRoot.GetChild(1).gameObject;
        if (showItemRoot02 != null)
        {
            this.CheckAndAddComp<UIItemCtrl>(showItemRoot02, true).ChangeItem(item02, m_BitNum);
            this.CheckAndAddComp<UIItemCtrl>(showItemRoot02, true).SetBtnOnClickNoneBtnAndNoneGetPath();
        }

        CItem item03 = new CItem();
        var dateil03 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_Mon_Lucky_ItemShow3);
        if (dateil03 == 0)
        {
            item03.ItemId = tBaseInfo.GetItemList(2);
        }
        else
        {
            item03.ItemId = dateil03;
        }
        var tItemInfo03 = FB_MondayLuckDrawItemProvider.Instance.GetDataById(item03.ItemId);
        if (tItemInfo03 == null)
        {
            return;
        }
        item03.ItemCount = tItemInfo03.ItemCount;
        GameObject showItemRoot03 = m_itemRoot.GetChild(2).gameObject;
        if (showItemRoot03 != null)
        {
            this.CheckAndAddComp<UIItemCtrl>(showItemRoot03, true).ChangeItem(item03, m_BitNum);
            this.CheckAndAddComp<UIItemCtrl>(showItemRoot03, true).SetBtnOnClickNoneBtnAndNoneGetPath();
        }

        // Runs once for each remaining child of m_itemRoot, so the config item list must have an
        // entry for every child index.
        for (int i = 3; i < m_itemRoot.childCount; i++)
        {
            CItem item = new CItem();
            item.ItemId = tBaseInfo.GetItemList(i);

            var tItemInfo = FB_MondayLuckDrawItemProvider.Instance.GetDataById(item.ItemId);
            if(tItemInfo == null)
            {
                return;
            }

            item.ItemCount = tItemInfo.ItemCount;

            GameObject showItemRoot = m_itemRoot.GetChild(i).gameObject;           
            this.CheckAndAddComp<UIItemCtrl>(showItemRoot, true).ChangeItem(item,m_BitNum);
            this.CheckAndAddComp<UIItemCtrl>(showItemRoot, true).SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        // The draw button glows only when at least one ticket is left and IsOpenTime allows
        // drawing; the same test is repeated after each refresh and after each spin.
        bool bOpen = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_Mon_Lucky_DrwaOpenTimes) > 0 && IsOpenTime();
        m_DrawBtnEffect.SetActive(bOpen);
    }

    /// <summary>
    /// Rebuilds the task tags in three passes over the same rows, so claimable tags come first,
    /// then unfinished ones, then already claimed ones.
    /// </summary>
    private void UpdateMissionState()
    {
        UpdateLabel();

        NGUITools.HideChildren(m_missionsGrid, itemRoot02);
        List<FB_MondayLuckDrawMissions> vAllMissionInfo = FB_MondayLuckDrawMissionsProvider.Instance.ListData;

        // The loop index is used straight as an index into ListData, so the table must have at
        // least EMissionStageGroupCount rows. A row whose ID matches no case in GetStage gets -1,
        // fits no pass, and is skipped.
        for (int i = (int)MdlMissionProgressTagsAndStageInfo.EMissionStage1; i < (int)MdlMissionProgressTagsAndStageInfo.EMissionStageGroupCount; i++)
        {
            var tMdlInfo = vAllMissionInfo[i];
            if(tMdlInfo != null && GetStage(tMdlInfo) == (int)EStageType.Type_CanOpen)
            {
                GameObject newBase = NGUITools.GetChild(m_missionsGrid.gameObject, itemRoot02, m_MissionTag);

                MondayLuckDrawMissionTag vActivityBase = this.CheckAndAddComp<MondayLuckDrawMissionTag>(newBase, true);
                vActivityBase.Init(tMdlInfo, (int)EStageType.Type_CanOpen);
            }
        }
        for (int i = (int)MdlMissionProgressTagsAndStageInfo.EMissionStage1; i < (int)MdlMissionProgressTagsAndStageInfo.EMissionStageGroupCount; i++)
        {
            var tMdlInfo = vAllMissionInfo[i];
            if (tMdlInfo != null && GetStage(tMdlInfo) == (int)EStageType.Type_NoOpen)
            {
                GameObject newBase = NGUITools.GetChild(m_missionsGrid.gameObject, itemRoot02, m_MissionTag);

                MondayLuckDrawMissionTag vActivityBase = this.CheckAndAddComp<MondayLuckDrawMissionTag>(newBase, true);
                vActivityBase.Init(tMdlInfo, (int)EStageType.Type_NoOpen);
            }
        }
        for (int i = (int)MdlMissionProgressTagsAndStageInfo.EMissionStage1; i < (int)MdlMissionProgressTagsAndStageInfo.EMissionStageGroupCount; i++)
        {
            var tMdlInfo = vAllMissionInfo[i];
            if (tMdlInfo != null && GetStage(tMdlInfo) == (int)EStageType.Type_Opened)
            {
                GameObject newBase = NGUITools.GetChild(m_missionsGrid.gameObject, itemRoot02, m_MissionTag);

                MondayLuckDrawMissionTag vActivityBase = this.CheckAndAddComp<MondayLuckDrawMissionTag>(newBase, true);
                vActivityBase.Init(tMdlInfo, (int)EStageType.Type_Opened);
            }
        }

        m_missionsGrid.Reposition();
        m_missionsScrollView.ResetPosition();
        bool bOpen = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_Mon_Lucky_DrwaOpenTimes) > 0 && IsOpenTime();
        m_DrawBtnEffect.SetActive(bOpen);
    }

    /// <summary>
    /// Returns a value from EStageType, or -1 when the row ID is none of the three handled stages.
    /// A stage counts as claimed whenever the mission data at ID plus
    /// EMissionSetId_MondayLuckDrawBegin is above 0.
    /// </summary>
    public int GetStage(FB_MondayLuckDrawMissions vCurTab)
    {
        int resultState = -1;
       //基础任务领取状态ID均为 ID + 1791
        int curBaseMDId = vCurTab.ID + (int)EMissionDataId.EMissionSetId_MondayLuckDrawBegin;

        //每日活跃度
        switch(vCurTab.ID)
        {
            case (int)MdlMissionProgressTagsAndStageInfo.EMissionStage1:
                // Stage 1 uses >=, so with TypeParam 100 a value of exactly 100 can be claimed.
                // Stage 2 below uses a strict >, so the same 100 there stays NoOpen until it
                // reaches 101.
                int cvt = GetActivityVitatly();
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)curBaseMDId) > 0)
                {
                    resultState = (int)EStageType.Type_Opened;
                }
                else if (cvt >= vCurTab.TypeParam)
                {
                    resultState = (int)EStageType.Type_CanOpen;
                }
                else
                {
                    resultState = (int)EStageType.Type_NoOpen;
                }
                break;
            case (int)MdlMissionProgressTagsAndStageInfo.EMissionStage2:
                int cdrm = GetDailyRechargeMoney();
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)curBaseMDId) > 0)
                {
                    resultState = (int)EStageType.Type_Opened;
                }
                else if (cdrm > vCurTab.TypeParam)
                {
                    resultState = (int)EStageType.Type_CanOpen;
                }
                else
                {
                    resultState = (int)EStageType.Type_NoOpen;
                }
                break;
            // Stage 3 has no progress condition: it can be claimed whenever it has not been
            // claimed yet.
            case (int)MdlMissionProgressTagsAndStageInfo.EMissionStage3:
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)curBaseMDId) > 0)
                {
                    resultState = (int)EStageType.Type_Opened;
                }
                else
                {
                    resultState = (int)EStageType.Type_CanOpen;
                }
                break;
        }
        return resultState;
    }

    /// <summary>
    /// Mission data 306 packs two numbers: value / 1000 is a refresh stamp and value % 1000 is the
    /// count. For example, 45678123 splits into stamp 45678 and count 123, so the count can only
    /// hold 0 to 999.
    /// </summary>
    private int GetActivityVitatly()
    {      
        int activitVitatly = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)306);
        int refreshDate = activitVitatly / 1000;
        int refreshTime = TimeCheckHelp.CheckRefreshTime(refreshDate, ERefreshType.Day);
        //如果没有刷新
        if (refreshTime != refreshDate && refreshDate != 0)
        {
            return 0;
        }
        else
        {
            return activitVitatly % 1000;
        }     
    }

    /// <summary>
    /// The stored recharge amount counts only when its stored date equals the current date from
    /// CheckRefreshTime; otherwise it is reported as 0.
    /// </summary>
    private int GetDailyRechargeMoney()
    {
        int dateRefresh = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_DailyRechargeMoneyDate);
        int timeRefresh = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Date);
        if (dateRefresh != timeRefresh)
        {
            return 0;
        }

        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_DailyRechargeMoney);
    }

    private void UpdateLabel()
    {
        int leftTicketCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_Mon_Lucky_DrwaOpenTimes);
        m_leftTicketLabel.text = StrDictionary.GetClientDictionaryString(2011907,leftTicketCount);

        // With baseCount 3 the label gets 10 - 3 = 7. At 9 a separate string without a number is
        // used instead.
        int baseCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_Mon_Lucky_BaseAwardTime);
        if(baseCount == 9)
        {
            m_baseCountLabel.text = StrDictionary.GetClientDictionaryString(2011908);
        }
        else
        {
            m_baseCountLabel.text = StrDictionary.GetClientDictionaryString(2011909,10 - baseCount);
        }
    }

    /// <summary>
    /// Handler for the roll result event. It resets the first tween to spin from 0 over 2 seconds,
    /// copies the prizes, then chooses the single-draw or ten-draw path from the seat value.
    /// </summary>
    public void SelectItem(int nSeat ,List<CItem> itemList = null,List<int> starList = null)
    {
        isRolling = true;
        m_DrawBtnEffect.SetActive(false);

        m_tweenRotate.enabled = true;
        m_tweenRotate.from.z = 0;
        m_tweenRotate.to.z = 0;
        m_tweenRotate.duration = 2f;
        // ResetToBeginning sets the tween back to its start, so a new spin does not go on from
        // where the last one ended.
        m_tweenRotate.ResetToBeginning();

        m_showStarList.Clear();
        m_showItemList.Clear();

        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                m_showItemList.Add(itemList[i]);
                // starList is read at the same index as itemList, so whenever itemList is given it
                // must be at least as long as itemList.
                m_showStarList.Add(starList[i]);
            }
        }    
        

        // Seat values below AllTagen mean one draw, and values at or above it encode a ten-draw
        // whose stop seat is the value minus AllTagen.
        if (nSeat < (int)EMdlEffectPosIndex.AllTagen)
        {
            nEndSeat = nSeat;
            m_SingleDrawEffect.SetActive(true);
            m_tweenRotate.animationCurve = m_ac;
            // Two full turns plus 45 degrees per seat. Seat 3 gives -720 - 135 = -855. Seat 0 uses
            // 8 instead, so it gets -1080: a full extra turn that ends where seat 0 is drawn.
            m_tweenRotate.to.z = -360 * 2 - 45 * (nSeat == 0 ? 8 : nSeat);
            // Each branch sets its own finish callback, so a single draw ends in SingleTweenOver
            // and a ten-draw goes on to AllTweenOver.
            m_tweenRotate.SetOnFinished(SingleTweenOver);
        }
        else//10连抽
        {
            nEndSeat = nSeat - (int)EMdlEffectPosIndex.AllTagen;
            // A ten-draw first spins four full turns at constant speed, replacing the curve that
            // m_ac restores on the next single draw. AllTweenOver then settles the wheel on the
            // stop seat.
            m_tweenRotate.to.z = -360 * 4;
            m_DrawAllStartEffect.SetActive(true);
            m_tweenRotate.animationCurve = AnimationCurve.Linear(0, 0, 1, 1);
            m_tweenRotate.SetOnFinished(AllTweenOver);
            AddAndProcessCoroutine(PlaySoundEffect());
        }
        
        m_tweenRotate.PlayForward();
    }

    IEnumerator PlaySoundEffect()
    {
        // 31 ticks, 0.0625 seconds apart, take 1.9375 seconds, plus one final tick. This roughly
        // matches the 2-second spin set in SelectItem.
        for(int i = 0; i < 31; ++i)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect((int)SpecialSoundId.SOUND_MONDAY_LUCKDRAW_SELECT_SEATS, 1);
            yield return new WaitForSeconds(0.0625f);//2秒31个
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SpecialSoundId.SOUND_MONDAY_LUCKDRAW_SELECT_SEATS, 1);
    }

    /// <summary>
    /// Ends a single draw. It clears both flags and the mask so input is free again, then refreshes
    /// the labels, notices, fly effects and prize slots.
    /// </summary>
    void SingleTweenOver()
    {
        isRolling = false;
        isPlaying = false;
        playingMask.SetActive(isPlaying);

        m_SingleDrawEffect.SetActive(false);
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SpecialSoundId.SOUND_MONDAY_LUCKDRAW_SELECT_SUCCESS, 1);

        UpdateLabel();

        SendMessage();

        // Seat effects are child objects named by the seat number. Turning one off and then on
        // restarts it even if it is still active from an earlier draw.
        string seatName = nEndSeat.ToString();
        GameObject flowEffect = m_EffectListTr.Find(seatName)?.gameObject;
        if(null != flowEffect)
        {
            flowEffect.SetActive(false);
            flowEffect.SetActive(true);
        }

        bool bOpen = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_Mon_Lucky_DrwaOpenTimes) > 0 && IsOpenTime();
        m_DrawBtnEffect.SetActive(bOpen);

        // Fresh CItem objects carrying only the item id are sent to the fly effect event, not the
        // stored prize objects.
        for (int i = 0; i < m_showItemList.Count; i++)
        {
            CItem tempItem = new CItem();
            tempItem.ItemId = m_showItemList[i].ItemId;

            CEventManager.Instance.FireEvent(EEventType.Event_CreateItemFlyEffect, tempItem);
        }

        UpdateItems();
    }

    /// <summary>
    /// Second stage of a ten-draw: after the four fast turns, m_tweenRotate2 rotates to 45 degrees
    /// per seat, using 8 in place of 0 so seat 0 gets -360.
    /// </summary>
    void AllTweenOver()
    {
        m_tweenRotate2.enabled = true;
        m_tweenRotate2.to.z = -45 * (nEndSeat == 0 ? 8 : nEndSeat);

        m_tweenRotate2.PlayForward();
    }

    /// <summary>
    /// Clears isRolling but leaves isPlaying set. The mask keeps blocking input until
    /// ShowMondayLuckDrawShowUI clears it, 0.7 seconds later.
    /// </summary>
    void RealAllTweenOver()
    {
        isRolling = false;
        
        m_DrawAllStartEffect.SetActive(false);
        m_DrawAllEndEffect.SetActive(true);

        AddAndProcessCoroutine(ShowMondayLuckDrawShowUI());
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SpecialSoundId.SOUND_MONDAY_LUCKDRAW_SELECT_SUCCESS, 1);

        UpdateLabel();

        SendMessage();
        bool bOpen = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_Mon_Lucky_DrwaOpenTimes) > 0 && IsOpenTime();
        m_DrawBtnEffect.SetActive(bOpen);

        for (int i = 0; i < m_showItemList.Count; i++)
        {
            CItem tempItem = new CItem();
            tempItem.ItemId = m_showItemList[i].ItemId;
            CEventManager.Instance.FireEvent(EEventType.Event_CreateItemFlyEffect, tempItem);
        }

        UpdateItems();
    }


    /// <summary>
    /// Runs on the roll-fail event and frees the mask that OnClickDraw turned on, since no spin
    /// will follow to clear it.
    /// </summary>
    void ResetMask()
    {
        isPlaying = false;
        playingMask.SetActive(isPlaying);
    }

    /// <summary>
    /// 判断是否是开放时间
    /// </summary>    
    private bool IsOpenTime()
    {
        // The server time is multiplied by 10000 and used as DateTime ticks of 100 ns each, so
        // CurServerTime is taken as milliseconds on the DateTime scale.
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        DateTime serverOpenDate = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
        DateTime serverOpenNextDate = serverOpenDate.AddDays(1);

        // Days are counted Monday = 1 up to Sunday = 7, so Sunday sorts after Saturday.
        int curWeek = curServerTime.DayOfWeek == System.DayOfWeek.Sunday ? 7 : (int)curServerTime.DayOfWeek;
        int curHour = curServerTime.Hour;

        int startWeek = FB_ClientConfigProvider.Instance.GetDataById(5802).Param;
        int startHour = FB_ClientConfigProvider.Instance.GetDataById(5800).Param;

        int endWeek= FB_ClientConfigProvider.Instance.GetDataById(5803).Param;
        int endHour = FB_ClientConfigProvider.Instance.GetDataById(5801).Param;

        // With start 6 and end 1, endWeek becomes 8. Monday (1) is below startWeek and so becomes
        // 8, while Sunday stays 7. That gives Saturday from startHour, all of Sunday, and Monday
        // before endHour.
        if (endWeek < startWeek) //横跨周日的情况
        {           
            curWeek = curWeek < startWeek ? curWeek + 7 : curWeek;
            endWeek +=7;          
        }
   
        // The first clause also lets any time before the day after the server open date pass,
        // between 05:00 and midnight, whatever the weekly window says.
        if ((curServerTime < serverOpenNextDate && curHour >= 5 && curHour < 24)//第一天
            ||
        ((curWeek == startWeek && curHour >= startHour) || (curWeek == endWeek && curHour < endHour)
        || (curWeek > startWeek && curWeek < endWeek)))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void OnClickClose(GameObject Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1);
        UIManager.CloseUI(UIInfo.MondayLuckDrawPanel);
    }

    void OnClickSelectReward(GameObject Go)
    {
        UIManager.ShowUI(UIInfo.MLDSelectRewardPanel);
    }

    /// <summary>
    /// A single draw is checked on the client for a ticket and one free bag slot. A ten-draw sends
    /// the request without these checks. The mask stays up until the roll event, the fail event, or
    /// the end of the animation clears it.
    /// </summary>
    void OnClickDraw(GameObject Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);

        if (IsOpenTime())
        {
            if (!isDrawAll)
            {
                int leftCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionSetId_Mon_Lucky_DrwaOpenTimes);
                if (leftCount == 0 || leftCount < 1)
                {
                    MessageTipManager.ShowTips(2011902);
                    return;
                }

                if ((int)GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 1)
                {
                    MessageTipManager.ShowTips(2011903);
                    return;
                }
            }

            isPlaying = true;
            playingMask.SetActive(isPlaying);

            CG_MondayLuckDrawRoll_Ask pMonDayDraw = new CG_MondayLuckDrawRoll_Ask();
            if (isDrawAll)
            {
                pMonDayDraw.Type = (int)EMdlDrawType.DrawTen;
            }
            else
            {
                pMonDayDraw.Type = (int)EMdlDrawType.DrawOne;
            }
            NetworkSystem.Instance.SendMessage(pMonDayDraw);
        }
        else
        {
            MessageTipManager.ShowTips(2011901);
        }
    }

    void OnClickCheckBox(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);

        // The checkbox sprite's current active state decides the new value, so isDrawAll and the
        // sprite stay in step even if one was set from elsewhere.
        isDrawAll = !m_checkBoxSprite.activeSelf;
        SetSelectActive(isDrawAll);
    }

    void SetSelectActive(bool bActive)
    {
        if (m_checkBoxSprite != null)
        {
            m_checkBoxSprite.SetActive(bActive);
        }
    }

    public void OnGlobalTabClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SpecialSoundId.SOUND_MONDAY_LUCKDRAW_COMMON_CLICK2, 1);
        m_curNoticeType = NoticeType.GlobalNotice;
        SetPanel(NoticeType.GlobalNotice);
    }

    public void OnPersonalTabClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SpecialSoundId.SOUND_MONDAY_LUCKDRAW_COMMON_CLICK2, 1);
        m_curNoticeType = NoticeType.PersonalNotice;
        SetPanel(NoticeType.PersonalNotice);
    }

    /// <summary>
    /// Turns both tab highlights off and then the chosen one on, so only one tab is highlighted. It
    /// then requests the matching notice list.
    /// </summary>
    void SetPanel(NoticeType type)
    {
        SetTabActive(m_GlobalTabBtn.transform, false);
        SetTabActive(m_PersonalTabBtn.transform, false);
        switch (type)
        {
            case NoticeType.GlobalNotice:
                SetTabActive(m_GlobalTabBtn.transform, true);
                break;
            case NoticeType.PersonalNotice:
                SetTabActive(m_PersonalTabBtn.transform, true);
                break;
        }
        SendMessage();
    }

    /// <summary>
    /// A tab without an ActivityBtn child is left as it is.
    /// </summary>
    void SetTabActive(Transform t, bool bActive)
    {
        Transform trans = t.Find("ActivityBtn");
        if (trans == null)
        {
            return;
        }
        trans.gameObject.SetActive(bActive);
    }
    /// <summary>
    /// Skips the spin animation, but only while a draw is both in progress and rolling. The number
    /// of shown prizes decides the path: exactly one finishes as a single draw, any other count as
    /// a ten-draw.
    /// </summary>
    public void OnClickMask()
    {
        if (isPlaying && isRolling)
        {
            if (m_showItemList.Count == 1)
            {
                m_tweenRotate.enabled = false;
                // Snaps the wheel straight to the final angle of 45 degrees per seat. Seat 0 gives
                // 0 here, which points the same way as the -1080 or -360 the tweens would reach.
                m_tweenRotate.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -45 * nEndSeat));
                SingleTweenOver();
            }
            else
            {
                m_tweenRotate.enabled = false;
                m_tweenRotate2.enabled = false;
                m_tweenRotate2.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -45 * nEndSeat));
                RealAllTweenOver();
            }
        }                
    }

    /// <summary>
    /// Waits 0.7 seconds for the end effect to play before opening the result panel, and only then
    /// frees input.
    /// </summary>
    private IEnumerator ShowMondayLuckDrawShowUI()
    {
        yield return new WaitForSeconds(0.7f);
        m_DrawAllEndEffect.SetActive(false);
        UIManager.ShowUI(UIInfo.MondayLuckDrawShowPanel, UpdateShowPanel);
        isPlaying = false;
        playingMask.SetActive(isPlaying);
    }

    /// <summary>
    /// Merges duplicate prizes before passing them to the result panel. The inner loop walks down
    /// from the end, so RemoveAt only shifts entries that were already checked. For example, ids A,
    /// B, A with counts 1, 1, 2 become A with 3 and B with 1. Stars are removed at the same index
    /// to keep both lists aligned.
    /// </summary>
    void UpdateShowPanel(bool bSuccess, object[] param)
    {
        UpdateLabel();
        for (int i = 0; i < m_showItemList.Count - 1; i++)
        {
            for (int j = m_showItemList.Count - 1; j > i; j--)
            {
                if (m_showItemList[i].ItemId == m_showItemList[j].ItemId)
                {
                    m_showItemList[i].ItemCount += m_showItemList[j].ItemCount;
                    m_showItemList.RemoveAt(j);
                    m_showStarList.RemoveAt(j);
                }
            }
        }

        CEventManager.Instance.FireEvent(EEventType.Event_InitMondayLuckDrawShowPanel,m_showItemList,m_showStarList);
    }
}
