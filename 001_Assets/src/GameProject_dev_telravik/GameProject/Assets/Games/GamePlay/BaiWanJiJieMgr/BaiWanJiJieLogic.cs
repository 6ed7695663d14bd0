/*
 * Shows the daily "million" gift panel. Awake runs a fixed sequence: it reads the server config,
 * binds the prefab widgets, picks today's table row (m_Tab) from the start-date day offset plus
 * the player's gender and class, fills the left showcase and the right item grid, then asks the
 * server for the award state. The shared m_Tab drives both sides and the claim request, so each
 * later step depends on it being chosen first. The button state comes from per-day mission data
 * and is redrawn whenever Event_UpdateBaiWanState fires, while Update keeps the countdown label
 * current.
 */
using System;
using System.Text;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

// 百万礼包
public class BaiWanJiJieLogic : ComponentBase
{
    /// <summary>
    /// Widgets below are bound by InitInspector from fixed positions in the attribute list, so the
    /// prefab's list order must match those indices.
    /// </summary>
    private UITexture m_LeftTexture;
    private UILabel m_CombatNum;
    private UIItemCtrl m_LeftItem;
    private UILabel m_LeftItemName;
    private UIButton m_LeftGetBtn;

    private UIButton m_CloseBtn;

    private UILabel m_RightProgressLabel;
    private UIGrid m_RightGrid;
    private GameObject m_RightItem;
    private UILabel m_CountDownTime;
    private GameObject m_LeftGetRedPoint;
    private UISprite m_UnitOfMeasurement;

    private GameObject m_HasGet;

    /// <summary>
    /// Row of the baiwanjijie table for the current day, gender and class; it stays null when the
    /// day is out of range or the id has no row, and InitLeft and InitRight then do nothing.
    /// </summary>
    private FB_baiwanjijie m_Tab;
    private GameObject itemRoot01;

    int m_BitNum; // 是否需要显示绑定字
    ServerConfig vConfig;

    private DateTime vCurTime = new DateTime();
    private DateTime nMaxEndTime;

    /// <summary>
    /// Player model shown on the left; its camera's render target is the texture assigned in
    /// InitInspector, and it is destroyed in OnDestroy.
    /// </summary>
    private Games.FakeObject.FakeObject FakeObj;

    private void InitInspector()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)Utils.ItemShowType.BaiWan);
        // Component
        AttributeList vComs = GetAttrList();
        m_LeftTexture = vComs.m_lstGameObj[0].GetComponent<UITexture>();
        m_CombatNum = vComs.m_lstGameObj[1].GetComponent<UILabel>();
        m_LeftItem = CheckAndAddComp<UIItemCtrl>(vComs.m_lstGameObj[2], true);
        m_LeftItemName = vComs.m_lstGameObj[3].GetComponent<UILabel>();
        m_LeftGetBtn = vComs.m_lstGameObj[4].GetComponent<UIButton>();
        m_CloseBtn = vComs.m_lstGameObj[5].GetComponent<UIButton>();
        m_RightProgressLabel = vComs.m_lstGameObj[6].GetComponent<UILabel>();
        m_RightGrid = vComs.m_lstGameObj[7].GetComponent<UIGrid>();
        m_RightItem = vComs.m_lstGameObj[8];
        m_CountDownTime = vComs.m_lstGameObj[9].GetComponent<UILabel>();
        // The red dot is a child named "RedPoint" under the claim button, not an attribute-list
        // entry.
        m_LeftGetRedPoint = m_LeftGetBtn?.transform.Find("RedPoint").gameObject;
        m_HasGet = vComs.m_lstGameObj[10];
        m_UnitOfMeasurement = m_CombatNum.transform?.Find("UnitOfMeasurement")?.GetComponent<UISprite>();

        // UI
        m_LeftTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        
        // Event
        m_CloseBtn.onClick.Add(new EventDelegate(CloseBtnOnClick));
        m_LeftGetBtn.onClick.Add(new EventDelegate(GetBtnOnClick));
    }

    private int m_lastSecond = -1;

    public override void Awake()
    {
        // vConfig must be set before GetCurrentTabId, because GetDay reads its start time.
        vConfig = GameManager.gameManager.ServerCfg;
        InitInspector();
        GetCurrentTabId();
        // Init needs both the bound widgets and m_Tab, which is why it comes after InitInspector
        // and GetCurrentTabId.
        Init();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        // Sends the award request with AwardId -1 rather than a table id, then listens for state
        // updates so the button is redrawn.
        GetMsg();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBaiWanState, SetBtnState);
    }

    public override void Update()
    {
        UpdateEndTime();
    }

    void UpdateEndTime()
    {
        DateTime vTime = GameManager.gameManager.ServerCfg.BaiWanJiJieEndTime;
        // Reads CurServerTime as milliseconds counted from DateTime.MinValue, the same conversion
        // GetDay uses.
        DateTime vDateTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        DateTime nDate;
        
        #region 获取距离0:00:00 剩余的时间，小于1天
        // Midnight of the current server day, plus one day, minus one second, gives 23:59:59 today
        // as the countdown target.
        DateTime nNowDate = new DateTime(vDateTime.Year, vDateTime.Month, vDateTime.Day);
        nNowDate = nNowDate.AddDays(1);
        nDate = nNowDate.AddSeconds(-1);
        #endregion

        // While the configured end time is still ahead, the label counts down to the end of today;
        // once it has passed, a fixed dictionary string is shown instead.
        if (vTime > vDateTime)
        {
            // Example: at 14:30:15 the span is 9:29:44, Days is 0 and Hours is 9, so the text
            // reads 9, hour, 29, minute, 44, second, each number followed by its unit string.
            TimeSpan vSpan = nDate - vDateTime;
            StringBuilder vStrBuilder = MyStrBuilder.Get();
            if (vSpan.Days > 0)
            {
                vStrBuilder.Append(vSpan.Days);
                vStrBuilder.Append(Utils.Day);

                vStrBuilder.Append(vSpan.Hours);
                vStrBuilder.Append(Utils.Hour);

                vStrBuilder.Append(vSpan.Minutes);
                vStrBuilder.Append(Utils.Minute);

                vStrBuilder.Append(vSpan.Seconds);
                vStrBuilder.Append(Utils.Second);

            }
            else if (vSpan.Hours > 0)
            {
                vStrBuilder.Append(vSpan.Hours);
                vStrBuilder.Append(Utils.Hour);

                vStrBuilder.Append(vSpan.Minutes);
                vStrBuilder.Append(Utils.Minute);

                vStrBuilder.Append(vSpan.Seconds);
                vStrBuilder.Append(Utils.Second);
            }
            else if (vSpan.Minutes > 0)
            {
                vStrBuilder.Append(vSpan.Minutes);
                vStrBuilder.Append(Utils.Minute);

                vStrBuilder.Append(vSpan.Seconds);
                vStrBuilder.Append(Utils.Second);
            }
            else
            {
                vStrBuilder.Append(vSpan.Seconds);
                vStrBuilder.Append(Utils.Second);
            }
            // The string is taken before the pooled builder goes back to MyStrBuilder, since a
            // recycled builder may be reused.
            String vStrTime = vStrBuilder.ToString();
            MyStrBuilder.Recycle(vStrBuilder);
            m_CountDownTime.text = vStrTime;
        }
        else
        {
            m_CountDownTime.text = StrDictionary.GetClientDictionaryString(1667049);
        }

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBaiWanState, SetBtnState);
    }

    public override void OnDestroy()
    {
        // Reuses OnDisable so the state-event handler is removed even when the object is destroyed
        // without being disabled first.
        OnDisable();

        if (FakeObj != null)
        {
            FakeObj.Destroy();
            FakeObj = null;
        }
    }

    void Init()
    {
        InitLeft();
        InitRight();
        
    }

    void InitLeft()
    {
        if (m_Tab == null)
        {
            return;
        }

        FakeObj = new Games.FakeObject.FakeObject();
        FakeObj.initFakeObject(m_Tab.ResPath, GameManager.gameManager.ActiveScene.FakeObjTrans, Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, 
            -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, null);
        FakeObj.PlayLeisureAnim();

        // The item shown on the left is the first entry of the table's max item list.
        m_CombatNum.text = m_Tab.Combat.ToString();      
        Games.Item.CItem vItem = new Games.Item.CItem();
        vItem.ItemId = m_Tab.GetMaxIiemList(0);
        m_LeftItem.ChangeItem(vItem,m_BitNum);
        m_LeftItem.SetBtnOnClickNoneBtn();
        m_LeftItemName.text = vItem.GetName();
        SetBtnState();
    }

    void SetBtnState()
    {
        // A claimed award hides the button and shows the "got" mark; otherwise the button stays
        // visible but is clickable, with its red dot, only in the can-claim state.
        if (CurActStatus == EBaiWanJiJieState.BWJJS_HAVEGET)
        {
            UIChecker.SetActive(m_HasGet, true);
            UIChecker.SetActive(m_LeftGetBtn.gameObject, false);
        }
        else
        {
            UIChecker.SetActive(m_HasGet, false);
            UIChecker.SetActive(m_LeftGetBtn.gameObject, true);
            m_LeftGetBtn.isEnabled = CurActStatus == EBaiWanJiJieState.BWJJS_CANGET;
            m_LeftGetRedPoint.gameObject.SetActive(CurActStatus == EBaiWanJiJieState.BWJJS_CANGET);
        }
    }

    void InitRight()
    {
        if (m_Tab == null)
        {
            return;
        }
        
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        // Hides the grid's existing children, then obtains one child per table entry with
        // m_RightItem as the template, so a refresh shows exactly ItemIdListLength rows.
        NGUITools.HideChildren(m_RightGrid, itemRoot01, 0);
        for (int i = 0; i < m_Tab.ItemIdListLength; i++)
        {
            GameObject go = NGUITools.GetChild(m_RightGrid.gameObject, itemRoot01, m_RightItem);
            CheckAndAddComp<BaiWanRightItem>(go, true).InitItem(m_Tab, i);
        }

        // Progress is the count of ids in BaiWanGetItemList over the table's item count, for
        // example "2/5".
        m_RightProgressLabel.text = GameManager.gameManager.PlayerDataPool.BaiWanGetItemList.Count.ToString() + "/" + m_Tab.ItemIdListLength;
    }

    int GetProgressCount()
    {
        int progress = 0;
        if (m_Tab == null)
        {
            return progress;
        }
        //先刷新物品
        GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        for (int i = 0; i < m_Tab.ItemIdListLength; i++)
        {
            // Counts entries with a positive item id of which the backpack holds at least one; ids
            // of zero or below never count.
            if (m_Tab.GetItemIdList(i) > 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_Tab.GetItemIdList(i)) >= 1)
            {
                progress += 1;
            }
        }
        return progress;
    }

    private EBaiWanJiJieState CurActStatus
    {
        get
        {
            EBaiWanJiJieState ret = EBaiWanJiJieState.BWJJS_Disable;
            int day = GetDay();
            // Maps day offset 0 to BWJJS_DAY1, offset 1 to the next id, and so on; a result
            // outside DAY1 to DAY5 leaves the state Disable, and in range the mission data value
            // is cast straight to the state enum.
            int missionId = (int) EMissionDataId.BWJJS_DAY1 + day;
            if (missionId >= (int) EMissionDataId.BWJJS_DAY1 && missionId <= (int) EMissionDataId.BWJJS_DAY5)
            {
                ret = (EBaiWanJiJieState) GetMissionMD((EMissionDataId) missionId);
            }
            return ret;
        }
    }

    int GetDay()
    {
        // Whole days since the configured start, truncated toward zero, so 1 day 23 hours gives 1.
        return (new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond) - vConfig.BaiWanJiJieStartTime).Days;
    }


    void GetCurrentTabId()
    {
        int day = GetDay();
        // Days 0 to 4 are the only ones with table rows.
        if (day >= 0 && day <= 4)
        {
            int iGender = GameManager.gameManager.PlayerDataPool.AttrData.Sex;
            int iVocationType = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
            // Example: day 2, class 3, gender 1, refresh type 1 gives 3*10000 + 30 + 1 + 100000 =
            // 130031.
            int id = (day + 1) * 10000 + iVocationType * 10 + iGender + GameManager.gameManager.ServerCfg.BaiWanJiJieRefreshType * 100000;
            var fB_baiwanjijies = FB_baiwanjijieProvider.Instance.GetDataById(id);
            if (fB_baiwanjijies != null)
            {
                m_Tab = fB_baiwanjijies;
            }
            else
            {            
                LogModule.ErrorLog(string.Format("BaiWanJiJieLogic.GetCurrentTabId   {0}该ID在baiwanjijie表中未配置.", id));
            }
        }
        else
        {
            LogModule.ErrorLog(string.Format("BaiWanJiJieLogic.GetCurrentTabId   DAY:{0}", day));
            return;
        }

    }


    private int GetMissionMD(EMissionDataId eMissionDataId)
    {
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(eMissionDataId);
    }

    #region 响应函数

    private void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(841);
    }

    private void GetBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_BaiWanJiJieAward_Ask vData = new CG_BaiWanJiJieAward_Ask();
        // Claims the award for the current day's row by its table ID.
        vData.AwardId = m_Tab.ID;
        NetWorkHelper.Instance.SendMessage(vData);


    }

    void GetMsg()
    {
        CG_BaiWanJiJieAward_Ask vData = new CG_BaiWanJiJieAward_Ask();
        vData.AwardId = -1;
        NetWorkHelper.Instance.SendMessage(vData);
    }

    #endregion
}
