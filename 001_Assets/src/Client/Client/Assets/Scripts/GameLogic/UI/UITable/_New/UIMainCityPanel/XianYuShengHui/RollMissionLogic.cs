/*
 * Drives the lucky-roll reward panel. Awake resolves the widgets, opens the panel and starts a
 * one-second timer, and each Update tick redraws the countdown to the configured end time.
 * InitPanel fills the reward grid only while the server time lies inside the configured roll
 * window, and the Event_ActivityAllPeopleUpdate event rebuilds that grid. Each reward row is found
 * by matching a roll mission's score limit and the world level against award table rows for
 * activity 26.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using System;
using System.Text;
public class RollMissionLogic : ComponentBase
{
    UIScrollView m_RewardList;
    UIGrid m_RewardGrid;
    GameObject m_RewardObj;
    UILabel m_Dic;

    UILabel m_TimeLable;

    GameObject itemRoot01;

    public override void Awake()
    {
        // Created only once, so a second Awake does not add another empty node.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        InitInspector();
        // Called by hand so the event handler is registered and the grid is filled before the
        // first timer tick.
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
    void InitInspector()
    {
        AttributeList tAttrList = GetAttrList();

        List<GameObject> tGoList = tAttrList.m_lstGameObj;
        // Inspector order matters here: object 0 is the grid, 1 the scroll view and 2 the row
        // template, while button 1 opens the roll.
        m_RewardList = tGoList[1].GetComponent<UIScrollView>();
        m_RewardGrid = tGoList[0].GetComponent<UIGrid>();
        m_RewardObj = tGoList[2];
        List<UILabel> lableList = tAttrList.m_lstLabel;
        m_Dic = lableList[0];
        m_TimeLable = lableList[1];

        List<UIButton> tBtnList = tAttrList.m_lstUIButton;
        tBtnList[1].onClick.Add(new EventDelegate(OnClickGoToRoll));
    }

    public override void OnDestroy()
    {
        OnDisable();
        m_RewardList = null;
        m_RewardGrid = null;
        m_RewardObj = null;
        m_Dic = null;
        m_TimeLable = null;
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
        InitPanel();
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
    }


    public override void Update()
    {
        CountDown();
    }
    public void OnClickGoToRoll()
    {
        ServerConfig ServerCfg = GameManager.gameManager.ServerCfg;
        // The server time is treated as milliseconds and turned into ticks, so the DateTime counts
        // from 0001-01-01 like the configured start and end times.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (curTime >= ServerCfg.LuckyRollStartTime && curTime < ServerCfg.LuckyRollEndTime)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OpenLuckyRoll);
        }
        else
        {
            MessageTipManager.ShowTips(8521);
        }
    }
    /// <summary>
    /// Holds the seconds part of the last countdown drawn, so the label is rebuilt only when that
    /// value changes.
    /// </summary>
    int nTime1 = -1;
    public void CountDown()
    {
        DateTime endTime = GameManager.gameManager.ServerCfg.LuckyRollEndTime;
        DateTime curDateTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (curDateTime < endTime)
        {
            TimeSpan countdown = endTime - curDateTime;
            if (nTime1 != countdown.Seconds)
            {
                nTime1 = countdown.Seconds;
                StringBuilder sb = MyStrBuilder.Get();
                // Only the two largest nonzero units are shown. For example, 1 day 3 hours 20
                // minutes gives 1, Day, 3, Hour, and 0 days 0 hours 45 minutes gives 45, Minute.
                if (countdown.Days != 0)
                {
                    sb.Append(countdown.Days);
                    sb.Append(Utils.Day);
                    sb.Append(countdown.Hours);
                    sb.Append(Utils.Hour);
                }
                else if (countdown.Hours != 0)
                {
                    sb.Append(countdown.Hours);
                    sb.Append(Utils.Hour);
                    sb.Append(countdown.Minutes);
                    sb.Append(Utils.Minute);
                }
                else
                {
                    sb.Append(countdown.Minutes);
                    sb.Append(Utils.Minute);
                }
                string timeText = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_TimeLable.text = timeText;
            }
        }
        else
        {
            // Once the end time is reached, this fixed dictionary text replaces the countdown on
            // every tick.
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }
    public bool IsOpenActivitySignIn()
    {
        ServerConfig ServerCfg = GameManager.gameManager.ServerCfg;
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (curTime >= ServerCfg.LuckyRollStartTime && curTime < ServerCfg.LuckyRollEndTime)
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
        NGUITools.HideChildren(m_RewardGrid, itemRoot01, 0);
        m_Dic.text = StrDictionary.GetClientDictionaryString(139003, GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_LuckyRollAwardCount));
        FB_SYHXianYuShengHuiBase tBaseData = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(26);
        if (tBaseData == null)
        {
            return;
        }
        int nIndex = 0;
        // The world level is read from the mission data slot named by StartWordLevelMd in base row
        // 26.
        int nRankIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)tBaseData.StartWordLevelMd);//世界等级
        // Two passes over the same missions put every mission whose status bit is clear ahead of
        // those whose bit is set.
        foreach (FB_LuckyRollMission temptData in FB_LuckyRollMissionProvider.Instance.GetData().Values)
        {
            if (GetTreasureRecord(temptData.ID))
            {
                FB_SYHXianYuShengHuiAward temp = GetBonusStage(26, -1, nRankIndex, temptData.ScoreLimit);
                // A mission with no matching award row returns at once, which skips hiding the
                // leftover rows and repositioning the grid.
                if (temp == null)
                {
                    return;
                }
                GameObject rewardItemObj = NGUITools.AddChild(m_RewardGrid.gameObject, m_RewardObj);
                nIndex++;
                CheckAndAddComp<RollMissionItem>(rewardItemObj).InitReward(temp,temptData.ID);
            }
        }
        foreach (FB_LuckyRollMission temp in FB_LuckyRollMissionProvider.Instance.GetData().Values)
        {
            if (!GetTreasureRecord(temp.ID))
            {
                FB_SYHXianYuShengHuiAward data = GetBonusStage(26, -1, nRankIndex, temp.ScoreLimit);
                if (data == null)
                {
                    return;
                }
                GameObject rewardItemObj = NGUITools.AddChild(m_RewardGrid.gameObject, m_RewardObj);
                nIndex++;
                CheckAndAddComp<RollMissionItem>(rewardItemObj).InitReward(data, temp.ID);
            }
        }

        Transform trans = m_RewardGrid.transform;
        // Grid children beyond the rows added in this call are deactivated.
        for (int i = nIndex; i < trans.childCount; ++i)
        {
            trans.GetChild(i).gameObject.SetActive(false);
        }

        m_RewardGrid.Reposition();
        m_RewardList.ResetPosition();
    }
    public bool GetTreasureRecord(int Index)
    {
        // For example, Index 3 gives mask 8, and a record of 5 has bit 3 clear, so the result is
        // true. C# uses only the low five bits of the shift count, so Index 32 tests bit 0.
        int nBitIndex = 1 << Index;
        int record = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_LuckyRollAwardStatus);
        if ((record & (int)nBitIndex) == 0)
        {
            return true;
        }
        return false;
    }
    public FB_SYHXianYuShengHuiAward GetBonusStage(int XianYuId, int AwardIndex, int WorldLevel, int IndexParam = -1)
    {
        FB_SYHXianYuShengHuiAward pBonus = null;
        foreach (FB_SYHXianYuShengHuiAward temp in FB_SYHXianYuShengHuiAwardProvider.Instance.GetData().Values)
        {
            // A positive IndexParam must equal Parm. Zero or a negative value turns this filter
            // off.
            if (IndexParam >0 && IndexParam != temp.Parm)
            {
                continue;
            }

            if (temp.ParmSec != AwardIndex || temp.XianYuId != XianYuId)
            {
                continue;
            }
            // The loop stops at the first matching row whose LevelLimit is above WorldLevel, so
            // the result is the last matching row before it in table order, or null.
            if (WorldLevel < temp.LevelLimit)
            {
                break;
            }
            pBonus = temp;
        }
        return pBonus;
    }
    public void UpdateShopInfo()
    {
        // Event calls that arrive after OnDestroy has cleared the fields are ignored.
        if (m_RewardGrid == null)
        {
            return;
        }
        InitRightPanel();
    }
}
