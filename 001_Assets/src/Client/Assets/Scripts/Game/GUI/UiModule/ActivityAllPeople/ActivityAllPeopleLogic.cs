/*
 * Builds a two-column activity panel from config tables and per-player mission data, with a target
 * list on the left and a reward list on the right. Awake wires the inspector references and
 * subscribes InitPanel to Event_ActivityAllPeopleUpdate, and OnDestroy removes that subscription.
 * InitPanel always sets the description label. It fills both lists and the money label only while
 * the server time lies inside the configured activity window. Each list is filled in two passes so
 * that one group of rows comes before the other, then its grid is repositioned and its scroll view
 * reset.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using UnityEngine.UI;
using Games.Item;

public class ActivityAllPeopleLogic : ComponentBase
{
    //Attr
    private UIScrollView m_TargetList;
    /// <summary>
    /// The left column's grid, and the object passed to GetChild for each target row.
    /// </summary>
    private UIGrid m_TargetGrid;
    private GameObject m_TargetObj;

    /// <summary>
    /// Right-column counterpart of the target fields, used by InitRightPanel.
    /// </summary>
    private UIScrollView m_RewardList;
    private UIGrid m_RewardGrid;
    private GameObject m_RewardObj;

    private UILabel m_Dic;
    private UILabel m_MoneyNum;

    /// <summary>
    /// Separate roots handed to HideChildren and GetChild: itemRoot01 with the reward grid,
    /// itemRoot02 with the target grid.
    /// </summary>
    private GameObject itemRoot01;
    private GameObject itemRoot02;
    public override void Awake()
	{
		// InitInspector runs before the subscription, so InitPanel finds the grids and labels set
		// whenever the event fires.
		InitInspector();
		HandlerOnEnable();
	}

    private void InitInspector()
    {
        // Slot order in the AttributeList is fixed: game objects 0-2 belong to the target list,
        // 3-5 to the reward list, and labels 0-1 are the description and money; a missing slot
        // throws an index exception here.
        AttributeList attlist = transform.GetComponent<AttributeList>();

        List<GameObject> goLst = attlist.m_lstGameObj;
        m_TargetList = goLst[0].GetComponent<UIScrollView>();
        m_TargetGrid = goLst[1].GetComponent<UIGrid>();
        m_TargetObj = goLst[2];

        m_RewardList = goLst[3].GetComponent<UIScrollView>();
        m_RewardGrid = goLst[4].GetComponent<UIGrid>();
        m_RewardObj = goLst[5];

        List<UISprite> spLst = attlist.m_lstSprite;
        List<UILabel> lbLst = attlist.m_lstLabel;
        m_Dic = lbLst[0];
        m_MoneyNum = lbLst[1];
        List<UIButton> btLst = attlist.m_lstUIButton;
        
        // The roots are created only once, so calling InitInspector again keeps the existing ones.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

    }

    public void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, InitPanel);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, InitPanel);
    }
    
    public bool IsOpenActivityAllPeople()
    {
        ServerConfig tmpServerCfg = GameManager.gameManager.ServerCfg;
        // CurServerTime is in milliseconds, and multiplying by TicksPerMillisecond gives DateTime
        // ticks: 1,500 ms becomes 15,000,000 ticks.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // Half-open window: the activity is open at exactly the start time and closed at exactly
        // the end time.
        if (curTime >= tmpServerCfg.ActivityAllPeopleStart && curTime < tmpServerCfg.ActivityAllPeopleEnd)
        {
            return true;
        }
        return false;
    }

    public void InitPanel()
    {
        m_Dic.text = StrDictionary.GetClientDictionaryString_WithNameSex(136026);
        // Outside the window the lists keep whatever they showed last.
        if (!IsOpenActivityAllPeople())
        {
            return;
        }

        RefreshTargetList();
        InitRightPanel();        
        m_MoneyNum.text = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_XianYuMoneyMonth).ToString();
    }

    public void InitRightPanel()
    {
        // Rows are hidden first; the two passes below then bring back one cell per reward.
        NGUITools.HideChildren(m_RewardGrid, itemRoot01);
        List<FB_SYHXianYuQmlh> rewardlist = GetRewardList();
        // The first pass takes rewards whose flag bit is clear and the second takes those whose
        // bit is set, so clear-bit rewards sit on top and every reward appears exactly once.
        for (int i = 0; i < rewardlist.Count; i++)
        {
            if (GetTreasureRecord1(rewardlist[i].ID))
            {
                GameObject cell = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_RewardObj);
                ActivityAllPeopleRewardItem item = CheckAndAddComp<ActivityAllPeopleRewardItem>(cell);
                item.InitReward(rewardlist[i]);
            }
        }
        for (int i = 0; i < rewardlist.Count; i++)
        {
            if (!GetTreasureRecord1(rewardlist[i].ID))
            {
                GameObject cell = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_RewardObj);
                ActivityAllPeopleRewardItem item = CheckAndAddComp<ActivityAllPeopleRewardItem>(cell);
                item.InitReward(rewardlist[i]);
            }
        }
        m_RewardGrid.Reposition();
        m_RewardList.ResetPosition();
    }

    public bool GetTreasureRecord1(int Index)
    {
        int rewardFlags = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_XianYureward);
        // True when bit Index of the flag word is clear: flags 5 (binary 101) give true for Index
        // 1 and false for 0 and 2. C# masks the shift count to five bits, so Index 33 tests the
        // same bit as Index 1.
        return (rewardFlags & (1 << Index)) == 0;
    }

    /// <summary>
    /// Static twin of GetTreasureRecord1 with the same bit test, callable without a panel instance.
    /// </summary>
    public static bool GetTreasureRecord(int Index)
    {
        int rewardFlags = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_XianYureward);
        return (rewardFlags & (1 << Index)) == 0;
    }    
    public void RefreshTargetList()
    {
        NGUITools.HideChildren(m_TargetGrid, itemRoot02);  
        List<FB_SYHXianYuMission> targetList = GetTargetList();  
        // Targets whose mission counter is still below CountLimit go first and those at or over it
        // come after; with CountLimit 5, a counter of 3 lands in the first pass and 5 in the
        // second.
        for (int i = 0; i < targetList.Count; i++)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)targetList[i].MDId) < targetList[i].CountLimit)
            {
                GameObject cell = NGUITools.GetChild(m_TargetGrid.gameObject, itemRoot02, m_TargetObj);
                ActivityAllPeopleMisItem item = CheckAndAddComp<ActivityAllPeopleMisItem>(cell);
                item.InitItem(targetList[i]);
            }
        }
        for (int i = 0; i < targetList.Count; i++)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)targetList[i].MDId) >= targetList[i].CountLimit)
            {
                GameObject cell = NGUITools.GetChild(m_TargetGrid.gameObject, itemRoot02, m_TargetObj);
                ActivityAllPeopleMisItem item = CheckAndAddComp<ActivityAllPeopleMisItem>(cell);
                item.InitItem(targetList[i]);
            }
        }
        // The grid is laid out after all cells are active, and then the scroll view is returned to
        // its start.
        m_TargetGrid.Reposition();
        m_TargetList.ResetPosition();
    }

    private List<FB_SYHXianYuMission> GetTargetList()
    {
        // Returns a new list with every provider row in table order, which sets the order within
        // each display pass.
        List<FB_SYHXianYuMission> targetList = new List<FB_SYHXianYuMission>();
        List<FB_SYHXianYuMission> Lst = FB_SYHXianYuMissionProvider.Instance.ListData;
        for (int i = 0; i < Lst.Count; i++)
        {
            FB_SYHXianYuMission temp = Lst[i];
            targetList.Add(temp);
        }
        return targetList;
    }
    
    public static List<FB_SYHXianYuQmlh> GetRewardList()
    {
        List<FB_SYHXianYuQmlh> rewardList = new List<FB_SYHXianYuQmlh>();
        List<FB_SYHXianYuQmlh> Lst = FB_SYHXianYuQmlhProvider.Instance.ListData;
        for (int i = 0; i < Lst.Count; i++)
        {
            FB_SYHXianYuQmlh temp = Lst[i];
            rewardList.Add(temp);
        }
        return rewardList;
    }
}
