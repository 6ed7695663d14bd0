/*
 * Task panel with six tabs. Each tab shows the FB_BlackCardTick rows whose ClassID equals the tab
 * index, each as a TicketTaskItem keyed by row ID. OnEnable rebuilds the list, starts a one-second
 * countdown timer if none is running, and refreshes the ticket count and the tab red points.
 * OnDisable removes the timer. The reward-claimed event is forwarded to the matching row, and then
 * the count and red points are refreshed.
 */
using System.Collections.Generic;
using Shark;
using System;
using Games.Item;
using UnityEngine;


public class TicketTaskPanel : ComponentBase
{
    GameObject TaskItemPrefab;
    /// <summary>
    /// One red point per tab: index 0 is tab 1 and index 5 is tab 6.
    /// </summary>
    GameObject[] m_RedPoints = new GameObject[6];

    UIScrollView m_ScrollView = null;
    public UIScrollView ScrollView
    {
        get { return m_ScrollView; }
    }
    UIGrid m_Grid = null;
    /// <summary>
    /// Maps tick row ID to its row object for the current tab only; UpdateList clears it on every
    /// rebuild.
    /// </summary>
    Dictionary<int, TicketTaskItem> m_ItemList = new Dictionary<int, TicketTaskItem>();
    UIScrollView m_TabScrollView = null;
    UILabel m_TicketCount;
    UILabel m_TimeLable;
    GameObject itemRoot01;

    /// <summary>
    /// Tab indices run from 1 to 6 and are compared directly with ClassID; the panel opens on tab
    /// 1.
    /// </summary>
    private int m_CurTabIndex = 1;
    /// <summary>
    /// -1 means no timer is running; OnEnable checks this so that it never creates a second timer.
    /// </summary>
    private int timerID = -1;

    private void InitInspector()
    {
        AttributeList Lists = GetAttrList();
        TaskItemPrefab = Lists.m_lstGameObj[0];
        m_ScrollView = Lists.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_Grid = Lists.m_lstGameObj[2].GetComponent<UIGrid>();
        m_TabScrollView = Lists.m_lstGameObj[3].GetComponent<UIScrollView>();
        m_TicketCount = Lists.m_lstLabel[0];
        m_TimeLable = Lists.m_lstLabel[1];
        // Attribute slots 4 to 9 are the six red points. They start hidden until CheckRedPoint
        // runs.
        for(int i=4; i<10; i++)
        {
            m_RedPoints[i-4] = Lists.m_lstGameObj[i];
            m_RedPoints[i - 4].SetActive(false);
        }

        // Button slots 0 to 5 are the tabs in order, and slot 6 opens the help note.
        Lists.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickTab1)));
        Lists.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickTab2)));
        Lists.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickTab3)));
        Lists.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickTab4)));
        Lists.m_lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickTab5)));
        Lists.m_lstUIButton[5].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickTab6)));
        Lists.m_lstUIButton[6].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickNote)));
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // Prefix for the countdown label, loaded once here rather than on every tick.
        m_Str1 = StrDictionary.GetClientDictionaryString(2003107);
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Calls OnDisable so that the countdown timer is removed when the panel is destroyed.
        OnDisable();
    }

    public override void OnEnable()
    {
        // The template is kept hidden so that only the row clones made from it are shown.
        TaskItemPrefab.SetActive(false);
        UpdateList();

        if(timerID < 0)
        {
            timerID = TimerManager.Inst.CreateTimer(0.0f, 1f, -1, false, CountDown);
            // Called once right away so that the label has text before the first one-second tick.
            CountDown(null);
        }

        m_TicketCount.text = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(105102049).ToString();

        CheckRedPoint();
    }

    public override void OnDisable()
    {
        TimerManager.Inst.RemoveTimer(timerID);
        timerID = -1;
    }

    void OnClickClose()
    {
        SetRootObjActive(false);
    }

    void OnClickTab1()
    {
        m_CurTabIndex = 1;
        UpdateList();
    }

    void OnClickTab2()
    {
        m_CurTabIndex = 2;
        UpdateList();
    }

    void OnClickTab3()
    {
        m_CurTabIndex = 3;
        UpdateList();
    }

    void OnClickTab4()
    {
        m_CurTabIndex = 4;
        UpdateList();
    }

    void OnClickTab5()
    {
        m_CurTabIndex = 5;
        UpdateList();
    }

    void OnClickTab6()
    {
        m_CurTabIndex = 6;
        UpdateList();
    }

    void OnClickNote()
    {
        FB_UIInfo uiInfo = FB_UIInfoProvider.Instance.GetDataById(1645);
        string header = StrDictionary.GetClientDictionaryString(uiInfo.GetMoreInfoTitleIdList(1));
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(uiInfo.GetMoreInfoContentIdList(1)), header);
    }

    /// <summary>
    /// Rebuilds the list for m_CurTabIndex by scanning every tick row. Rows appear in the
    /// dictionary's enumeration order, and each row's Init reads its own status from player data.
    /// </summary>
    public void UpdateList()
    {
        m_ItemList.Clear();
        Dictionary<int, FB_BlackCardTick> TickData = FB_BlackCardTickProvider.Instance.GetData();
        NGUITools.HideChildren(m_Grid, itemRoot01);

        foreach (int Key in TickData.Keys) 
        {
            if (TickData[Key].ClassID == m_CurTabIndex)
            {
                GameObject HItemPrefab = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, TaskItemPrefab);
                TicketTaskItem Item = CheckAndAddComp<TicketTaskItem>(HItemPrefab);
                Item.Init(this, TickData[Key]);
                m_ItemList[Key] = Item;
            }
        }
        
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }
    /// <summary>
    /// The ID is looked up in FB_LotteryMissionProvider, and a row is updated only if that entry's
    /// Type matches the open tab and the row exists. The ticket count and red points are refreshed
    /// in every case.
    /// </summary>
    public void OnEvent_BlackCard_GetTaskRewards(int id)
    {
        var Data = FB_LotteryMissionProvider.Instance.GetDataById(id);
        if (Data.Type == m_CurTabIndex)
        {
            TicketTaskItem Item;
            if (m_ItemList.TryGetValue(id, out Item))
                Item.OnEvent_BlackCard_GetTaskRewards();
        }
        m_TicketCount.text = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(105102049).ToString();
        CheckRedPoint();
    }

    string m_Str1;
    /// <summary>
    /// CurServerTime times 10000 is used as DateTime ticks (100 ns each), which treats the server
    /// time as milliseconds. For example, a span of 1 day 2 h 3 min 4 s gives prefix + 1 + Day + 2
    /// + Hour + 3 + Minute + 4 + Second. Once the end time is reached, the label keeps its last
    /// text.
    /// </summary>
    public void CountDown(object obj)
    {
        DateTime endTime = GameManager.gameManager.ServerCfg.BlackCardTicketEndTime;
        DateTime CurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if ( CurTime < endTime)
        {
            TimeSpan span = endTime - CurTime;
            if (span.Days > 0)
            {
                m_TimeLable.text = m_Str1 + span.Days + Utils.Day + span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;
            }
            else
            {
                m_TimeLable.text = m_Str1 + span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;

            }
        }
    }

    /// <summary>
    /// Opens a tab from code. tab runs from 1 to 6, and the UIToggle on button tab-1 is set so that
    /// the tab strip shows it selected. For tab 6 the tab scroll view is also moved 120 units left.
    /// </summary>
    public void FocusOnTab(int tab)
    {
        GetAttrList().m_lstUIButton[tab - 1].gameObject.GetComponent<UIToggle>().Set(true, true);
        m_CurTabIndex = tab;
        UpdateList();
        if (tab == 6)
        {
            m_TabScrollView.MoveRelative(new Vector3(-120, 0, 0));
        }
    }
    /// <summary>
    /// Hides every red point, then lights one for each TicketBonus entry with status 1. The tab
    /// comes from the ID's thousands digit: ID 3005 gives 3005/1000 - 1 = 2, the third red point.
    /// </summary>
    public void CheckRedPoint()
    {
        for(int i = 0; i < m_RedPoints.Length; i++) 
        {
            m_RedPoints[i].SetActive(false);
        }
        SMDBlackCardData BlackCardData = GameManager.gameManager.PlayerDataPool.BlackCardData;
        for (int i = 0; i < BlackCardData.TicketBonus.Count; i++)
        {
            if(BlackCardData.TicketBonus[i].Status == 1)
            {
                int Index = BlackCardData.TicketBonus[i].Id / 1000 - 1;
                m_RedPoints[Index].SetActive(true);
            }
        }

    }
}
