/*
 * Daily reward page for a five-day activity: the day since BaiWanJiJieStartTime2, together with
 * the player's MenPai and Sex, picks one FB_baiwanjijie2 row. The left side renders that row's
 * model into the fake object camera texture and shows its first max item, with a claim button
 * whose state comes from a per-day mission value. The right side fills a reused grid with the
 * row's reward list. Awake must pick the row before Init, because both halves do nothing without
 * it; a one-second timer refreshes the countdown.
 */
using Common;
using Common.ClientConfig;
using Common.Utils;
using Games;
using Games.Item;
using Games.ResourcesManager;
using GUI;
using Shark;
using System;
using System.Text;
using UnityEngine;

public class BaiWanJiJieLogic2 : ComponentBase
{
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
    private FB_baiwanjijie2 m_Tab;
    private GameObject itemRoot01;
    /// <summary>
    /// Show-type bits for item widgets, computed once before any item is displayed.
    /// </summary>
    private int m_BitNum;
    private ServerConfig vConfig;
    private DateTime vCurTime;
    private DateTime nMaxEndTime;
    private int m_lastSecond = -1;
    private Games.FakeObject.FakeObject FakeObj;

    void InitInspector()
    {
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.Instance);
        AttributeList vList = GetAttrList();
        m_LeftTexture = vList.m_lstGameObj[0].GetComponent<UITexture>();
        m_CombatNum = vList.m_lstGameObj[1].GetComponent<UILabel>();
        m_LeftItem = CheckAndAddComp<UIItemCtrl>(vList.m_lstGameObj[2]);
        m_LeftItemName = vList.m_lstGameObj[3].GetComponent<UILabel>();
        m_LeftGetBtn = vList.m_lstGameObj[4].GetComponent<UIButton>();
        m_CloseBtn = vList.m_lstGameObj[5].GetComponent<UIButton>();
        m_RightProgressLabel = vList.m_lstGameObj[6].GetComponent<UILabel>();
        m_RightGrid = vList.m_lstGameObj[7].GetComponent<UIGrid>();
        m_RightItem = vList.m_lstGameObj[8];
        m_CountDownTime = vList.m_lstGameObj[9].GetComponent<UILabel>();
        // The red point is looked up as a child named RedPoint under the claim button.
        m_LeftGetRedPoint = m_LeftGetBtn?.transform.Find("RedPoint").gameObject;
        m_HasGet = vList.m_lstGameObj[10];
        m_UnitOfMeasurement = m_CombatNum.transform?.Find("UnitOfMeasurement")?.GetComponent<UISprite>();
        // The model spawned in InitLeft is seen through this camera's render texture.
        m_LeftTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        m_CloseBtn.onClick.Add(new EventDelegate(CloseBtnOnClick));
        m_LeftGetBtn.onClick.Add(new EventDelegate(GetBtnOnClick));
    }

    public override void Awake()
    {
        vConfig = GameManager.gameManager.ServerCfg;
        InitInspector();
        // Order matters: the row must be chosen before Init, and OnEnable then requests the claim
        // state and subscribes to updates.
        GetCurrentTabId();
        Init();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        GetMsg();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBaiWanState2, SetBtnState);
    }

    public override void Update()
    {
        UpdateEndTime();
    }

    void UpdateEndTime()
    {
        DateTime endTime = GameManager.gameManager.ServerCfg.BaiWanJiJieEndTime2;
        // Server milliseconds times 10000 give DateTime ticks.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);

        var time = new DateTime(year: curTime.Year,
                                   month: curTime.Month,
                                   day: curTime.Day);
 
        // The countdown runs to 23:59:59 of the current server day, not to endTime; endTime only
        // decides whether a countdown is shown at all.
        DateTime maxEndTime = time.AddDays(1);
        maxEndTime = maxEndTime.AddSeconds(-1);
        if (endTime > curTime)
        {
            TimeSpan leftUsedTimeSpan = maxEndTime - curTime;

            StringBuilder sb = MyStrBuilder.Get();
            // Example: at 14:30:15 the span is 9:29:44, so the hours branch prints hours, minutes
            // and seconds with the unit strings from Utils.
            if (leftUsedTimeSpan.Days > 0)
            {
                sb.Append(leftUsedTimeSpan.Days);
                sb.Append(Utils.Day);
                sb.Append(leftUsedTimeSpan.Hours);
                sb.Append(Utils.Hour);
                sb.Append(leftUsedTimeSpan.Minutes);
                sb.Append(Utils.Minute);
                sb.Append(leftUsedTimeSpan.Seconds);
                sb.Append(Utils.Second);
            }
            else if (leftUsedTimeSpan.Hours > 0)
            {
                sb.Append(leftUsedTimeSpan.Hours);
                sb.Append(Utils.Hour);
                sb.Append(leftUsedTimeSpan.Minutes);
                sb.Append(Utils.Minute);
                sb.Append(leftUsedTimeSpan.Seconds);
                sb.Append(Utils.Second);
            }
            else if (leftUsedTimeSpan.Minutes > 0)
            {
                sb.Append(leftUsedTimeSpan.Minutes);
                sb.Append(Utils.Minute);
                sb.Append(leftUsedTimeSpan.Seconds);
                sb.Append(Utils.Second);
            }
            else
            {
                sb.Append(leftUsedTimeSpan.Seconds);
                sb.Append(Utils.Second);
            }

            string strRet = sb.ToString();
            // The builder comes from a pool and is returned after its text is taken.
            MyStrBuilder.Recycle(sb);
            m_CountDownTime.text = strRet;
            return;
        }

        m_CountDownTime.text = StrDictionary.GetClientDictionaryString(1667049);
    }


    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBaiWanState2, SetBtnState);
    }

    public override void OnDestroy()
    {
        // OnDisable is reused to drop the event subscription, and the model is destroyed so it
        // does not stay in the fake object scene.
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
        // With no row for today, the left side keeps its prefab content and no model is created.
        if (m_Tab == null)
            return;
        FakeObj = new Games.FakeObject.FakeObject();
        FakeObj.initFakeObject(m_Tab.ResPath, GameManager.gameManager.ActiveScene.FakeObjTrans, Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1,-1,-1,-1,-1,-1,-1, Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow);
        FakeObj.PlayLeisureAnim();

        m_CombatNum.text = m_Tab.Combat.ToString();
        CItem tItem = new CItem();
        // The left item shown is the first entry of the row's max item list.
        tItem.ItemId = m_Tab.GetMaxIiemList(0);
        m_LeftItem.ChangeItem(tItem, m_BitNum);
        m_LeftItem.SetBtnOnClickNoneBtn();
        m_LeftItemName.text = tItem.GetName();
        SetBtnState();

    }


    void SetBtnState()
    {
        // Complete swaps the claim button for the already-got marker. Any other state shows the
        // button, which is enabled and marked with a red point only when the state is Done.
        if (CurActStatus == EBaiWanJiJieState.EBWJJ_Complete)
        {
            UIChecker.SetActive(m_HasGet, true);
            UIChecker.SetActive(m_LeftGetBtn.gameObject, false);
            return;
        }

        UIChecker.SetActive(m_HasGet, false);
        UIChecker.SetActive(m_LeftGetBtn.gameObject, true);
        m_LeftGetBtn.isEnabled = CurActStatus == EBaiWanJiJieState.EBWJJ_Done;
        m_LeftGetRedPoint.gameObject.SetActive(CurActStatus == EBaiWanJiJieState.EBWJJ_Done);
    }


    void InitRight()//加载奖励列表
    {
        if (m_Tab == null)
            return;
        int nIndex = 0;
        // Grid children are reused by index, so the grid must hold at least ItemIdListLength
        // children; any extra children are hidden.
        for (int i = 0; i < m_Tab.ItemIdListLength; ++i)
        {
            GameObject rightItemObj = m_RightGrid.transform.GetChild(i).gameObject;
            if (!rightItemObj.activeSelf)
                rightItemObj.SetActive(true);
            BaiWanRightItem2 vBaiWanRightItem = CheckAndAddComp<BaiWanRightItem2>(rightItemObj);
            vBaiWanRightItem.InitItem(m_Tab, i);
            nIndex++;
        }
        for (int i = nIndex; i < m_RightGrid.transform.childCount; ++i)
            m_RightGrid.transform.GetChild(i).gameObject.SetActive(false);

        // Progress is the size of the claimed item list over the row's item count; for example, 2
        // claimed of 5 shows 2/5.
        m_RightProgressLabel.text = $"{GameManager.gameManager.PlayerDataPool.BaiWanGetItemList2.Count.ToString()}/{m_Tab.ItemIdListLength}";

    }
    //重算已完成道具个数
    int GetProgressCount()
    {
        int nCount = 0;
        if (m_Tab == null)
            return nCount;
        GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        for (int i = 0; i < m_Tab.ItemIdListLength; ++i)
        {
            // Counts only ids above 0 of which the backpack holds at least one.
            if ((m_Tab.GetItemIdList(i) > 0) && (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_Tab.GetItemIdList(i)) >= 1))
                nCount++;
        }
        return nCount;
    }

    //获取当前是开服第几天
    int GetDay()
    {
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // TimeSpan.Days keeps whole days only, so 36 hours after the start time counts as day 1.
        TimeSpan span = curTime - vConfig.BaiWanJiJieStartTime2;
        return span.Days;
    }

    //根据当前开服天数，获取活动配置
    void GetCurrentTabId()
    {
        int nCurDay = GetDay();
        if (nCurDay >=0 && nCurDay <=4)
        {
            //获取职业性别
            int nSex = GameManager.gameManager.PlayerDataPool.AttrData.Sex;
            int imenpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;

            // Example: nCurDay 2, MenPai 3, Sex 1 and refresh type 1 give 3*10000 + 30 + 1 +
            // 100000 = 130031.
            int id =(nCurDay+1)*10000 + imenpai*10 + nSex + GameManager.gameManager.ServerCfg.BaiWanJiJieRefreshType2 *100000;

            FB_baiwanjijie2 tab = FB_baiwanjijie2Provider.Instance.GetDataById(id);
            // An id missing from the table leaves m_Tab unchanged and logs an error.
            if (tab != null)
                m_Tab = tab;
            else
                LogModule.ErrorLog($"BaiWanJiJieLogic.GetCurrentTabId   {id}该ID在baiwanjijie表中未配置.");
        }
        else
        {
            LogModule.ErrorLog($"BaiWanJiJieLogic.GetCurrentTabId   DAY:{nCurDay}");
        }

    }

    //获取当前任务的状态EMissionValueDataState
    EBaiWanJiJieState CurActStatus
    {
        get
        {
            // 0 is returned when today's id falls outside EM_2713 to EM_2717.
            EBaiWanJiJieState status = 0;
            int iday = GetDay();                            //获取开服第几天
            int id = (int)EMissionDataId.EM_2713 + iday;    //活动第一天id2713
            if (id >= (int)EMissionDataId.EM_2713 && id <= (int)EMissionDataId.EM_2717)
            {
                // The stored mission value for today's id is cast straight to EBaiWanJiJieState.
                status = (EBaiWanJiJieState)GetMissionMD((EMissionDataId)id);
            }
            return status;
        }
    }
    int GetMissionMD(EMissionDataId eMissionDataId)
    {
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(eMissionDataId);
    }


    void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI(UIInfo.BaiWanJiJieUI2);
    }
    void GetBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        //发送领取协议
        CG_BaiWanJiJieAward2_Ask vNetMsg = new CG_BaiWanJiJieAward2_Ask();
        // The claim is sent for the selected row's ID, whereas GetMsg sends -1 instead of a row
        // id.
        vNetMsg.AwardId = m_Tab.ID;
        NetWorkHelper.Instance.SendMessage(vNetMsg);
    }

    void GetMsg()
    {
        CG_BaiWanJiJieAward2_Ask vNetMsg = new CG_BaiWanJiJieAward2_Ask();
        vNetMsg.AwardId = -1;
        NetWorkHelper.Instance.SendMessage(vNetMsg);
    }
}
