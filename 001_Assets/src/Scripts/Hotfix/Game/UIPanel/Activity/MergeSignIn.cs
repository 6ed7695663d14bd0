/*
 * Shows the merge sign-in reward list and a countdown to the end of the sign-in period. Awake
 * reads the UI slots and fills the list through InitPanel, but only while the current server time
 * lies inside the sign-in window; Update then redraws the countdown through CountDown. The
 * activity update event, registered in OnEnable and removed in OnDisable, rebuilds the list by
 * calling InitRightPanel again. GetSortIds places award rows whose record bit is clear before
 * those whose bit is set, and each row is handed to a MergeSignInItem.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Games.Item;

using System.Text;
public class MergeSignIn : ComponentBase
{
    public UIScrollView m_RewardList;
    UIGrid m_RewardGrid;
    GameObject m_RewardObj;

    UILabel m_DayInfo;
    UILabel m_Dic;
    UISprite m_Icon;
    UILabel m_TimeLable;

    GameObject itemRoot01 = null;
    /// <summary>
    /// Seconds component last written to the time label; the starting value -1 forces the first
    /// write.
    /// </summary>
    int nTime1 = -1;
    void InitAttr()
    {
        // Slots are read by position: GameObject slots 0 to 2 hold the scroll view, grid and row
        // template, and label slots 0 to 2 hold the date range, description and time text.
        AttributeList attrList = gameObject.GetComponent<AttributeList>();
        m_RewardList = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_RewardGrid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_RewardObj = attrList.m_lstGameObj[2];

        m_DayInfo = attrList.m_lstLabel[0];
        m_Dic = attrList.m_lstLabel[1];
        m_TimeLable = attrList.m_lstLabel[2];
        m_Icon = attrList.m_lstSprite[0];

    }
    public override void Awake()
    {
       
        InitAttr();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        InitPanel();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
    }
    public override void Update()
    {
        CountDown();
    }
    public void CountDown()
    {
        DateTime OpenTime = GameManager.gameManager.ServerCfg.MergeSignInEndTime;
        DateTime dateTimeNow = (new DateTime(ServerTimeHelper.CurServerTime * 10000));

        if (dateTimeNow < OpenTime)
        {
            TimeSpan vTimeSpan = OpenTime - dateTimeNow;
            // Rebuilds the text only when the seconds component changes, so the label changes
            // about once per second even though CountDown runs every frame. Example: 0 days 5 h 3
            // min 9 s prints hours, minutes and seconds, with the day part left out.
            if (nTime1 != vTimeSpan.Seconds)
            {
                nTime1 = vTimeSpan.Seconds;
                System.Text.StringBuilder timestr = MyStrBuilder.Get();
                if (vTimeSpan.Days != 0)
                {
                    timestr.Append(vTimeSpan.Days);
                    timestr.Append(Utils.Day);
                }

                timestr.Append(vTimeSpan.Hours);
                timestr.Append(Utils.Hour);
                timestr.Append(vTimeSpan.Minutes);
                timestr.Append(Utils.Minute);
                timestr.Append(vTimeSpan.Seconds);
                timestr.Append(Utils.Second);

                string content = timestr.ToString();
                // The string is taken before the pooled builder is recycled.
                MyStrBuilder.Recycle(timestr);
                m_TimeLable.text = content;

            }
        }
        else
        {
            // After the end time this text is written on every call, and nTime1 keeps its last
            // value.
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }
    public bool IsOpenActivitySignIn()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime nowTime = (new DateTime(ServerTimeHelper.CurServerTime * 10000));
        // The window is half-open: the start instant counts as open and the end instant as closed.
        if (nowTime >= serverCfg.MergeSignInStartTime && nowTime < serverCfg.MergeSignInEndTime)
        {
            return true;
        }
        return false;
    }
    public void InitPanel()
    {
        if (!IsOpenActivitySignIn())
        {
            return;
        }
        InitRightPanel();
    }
  

    public void InitRightPanel()
    {
        int nId = 10101;
        FB_SYHXianYuShengHuiBase vTab = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(nId);
        if (vTab == null)
        {
            return;
        }
        m_Dic.text = StrDictionary.GetClientDictionaryString(vTab.DicId);
        // The shown last day is one day before the end time. A start on day 1 of a month and an
        // end at midnight starting day 8 shows days 1 to 7.
        DateTime nShowEndTime = GameManager.gameManager.ServerCfg.MergeSignInEndTime.AddDays(-1);
        DateTime nShowStartTime = GameManager.gameManager.ServerCfg.MergeSignInStartTime;
        m_DayInfo.text = StrDictionary.GetClientDictionaryString(170041, nShowStartTime.Month, nShowStartTime.Day, nShowEndTime.Month, nShowEndTime.Day);

        NGUITools.HideChildren(m_RewardGrid, itemRoot01, 0);
        List<int> indexList = GetSortIds(vTab);
        for (int i = 0; i < indexList.Count; i++)
        {
            Shark.FB_SYHXianYuShengHuiAward award = FB_SYHXianYuShengHuiAwardProvider.Instance.GetDataById(indexList[i]);
            if (award != null)
            {

                GameObject itemObj = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_RewardObj) as GameObject;
                MergeSignInItem MergeSignInItem = this.CheckAndAddComp<MergeSignInItem>(itemObj);
                // The row index is the id's last decimal digit, so id 102 gives 2; MergeSignInItem
                // uses it as both its record bit and its day index.
                MergeSignInItem.InitReward(award, indexList[i] % 10);
            }
        }
        m_RewardGrid.Reposition();
        CountDown();
    }

    public void UpdateShopInfo()
    {
        InitRightPanel();
    }
    bool GetMergeSignInRecord(int Index)
    {
        // Returns true when bit Index of the record is clear. Record 5 (binary 101) gives true for
        // index 1 and false for indexes 0 and 2.
        int n = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_XianYuShengHuiAwardRecord);

        if (((n & (1 << (Index))) == 0))
        {
            return true;
        }
        return false;
    }
    List<int> GetSortIds(FB_SYHXianYuShengHuiBase vBase)
    {
        List<int> ds = new List<int>();
        if (vBase == null)
            return ds;

        // Covers ids StartId+1 through EndId, each checked at bit offset id minus StartId.
        // Example: StartId 100, EndId 103 and only bit 2 set give the order 101, 103, 102.
        for (int i = vBase.StartId + 1; i <= vBase.EndId; i++)
        {
            if (GetMergeSignInRecord(i - vBase.StartId))
            {
                ds.Add(i);
            }

        }
        for (int i = vBase.StartId + 1; i <= vBase.EndId; i++)
        {
            if (!GetMergeSignInRecord(i - vBase.StartId))
                ds.Add(i);
        }

        return ds;
    }
}
