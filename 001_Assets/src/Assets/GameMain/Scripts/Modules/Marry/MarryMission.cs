/*
 * Shows the marry mission tab with two lists. The reward list is built from
 * FB_MarryActivityMissionReward rows for the current activity type, with states taken from the
 * player's MarryRewardData. The target list is built from the player's daily mission units.
 * OnEnable rebuilds both lists and Event_UpdateMarryMissionItemList rebuilds them again; both
 * reuse existing grid children and clone templates only when a grid is empty or short. Each list
 * is sorted by state first, then by ID or SortId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.GlobeDefine;

public class MarryMission : ComponentBase
{
    UIGrid m_RewardGrid;
    UIScrollView m_RewardScrollView;
    GameObject m_RewardItem;

    UIGrid m_TargetGrid;
    UIScrollView m_TargetScrollView;
    GameObject m_TargetItem;
    UILabel m_MyRankLabel;

    public UILabel m_TimeLabel;
    int nMarryLovePoints = 0;

    public override void Awake()
    {
        // InitAttr must run first, because the list update in OnEnable uses the grids and labels
        // it caches.
        InitAttr();
        OnEnable();
    }

    public override void OnEnable()
    {
        UpdateItemList();
        UIManager.AddCacheUIInfo((int)MarryLoverActivityPanel.MarryActivityType.Mission);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMarryMissionItemList, UpdateItemList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMarryMissionItemList, UpdateItemList);
    }

    void InitAttr()
    {
        AttributeList comp = GetAttrList();
        m_RewardGrid = comp.m_lstGameObj[0].GetComponent<UIGrid>();
        m_RewardScrollView = comp.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_RewardItem = comp.m_lstGameObj[2];

        m_TargetGrid = comp.m_lstGameObj[3].GetComponent<UIGrid>();
        m_TargetScrollView = comp.m_lstGameObj[4].GetComponent<UIScrollView>();
        m_TargetItem = comp.m_lstGameObj[5];

        m_MyRankLabel = comp.m_lstLabel[0];
        m_TimeLabel = comp.m_lstLabel[1];

        comp.m_lstUIButton[0].onClick.Add(new EventDelegate(ClosePanel));
        comp.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickHelp));
    }

    void UpdateItemList()
    {
        InitRewardItemList();
        InitTargetItemList();
    }

    void InitRewardItemList()
    {
        List<FB_MarryActivityMissionReward> lstReward = FB_MarryActivityMissionRewardProvider.Instance.ListData;
        SMDMarryRewardData vMarryRewardData = GameManager.gameManager.PlayerDataPool.MarryBaseData.MarryRewardData;
        Transform rewardGrid = m_RewardGrid.transform;
        // Rows are cloned only on the first build; later calls reuse children by index, so they
        // expect the same row count.
        bool bReset = rewardGrid.childCount == 0;
        nMarryLovePoints = vMarryRewardData.MarryLovePoints;
        List<RewardItem> lstRankItem = new List<RewardItem>();
        for (int i = 0; i < lstReward.Count; i++)
        {
            if (lstReward[i].ActivityType == GameManager.gameManager.ServerCfg.MarryPerfectActivityType)
            {
                RewardItem vItem = new RewardItem();
                vItem.vData = lstReward[i];
                // RewardType is 1-based: type 1 reads MarryRewardState[0].
                vItem.nState = vMarryRewardData.MarryRewardState[lstReward[i].RewardType - 1];
                lstRankItem.Add(vItem);
            }
        }
        lstRankItem.Sort(SortRewardList);
        for (int i = 0; i < lstRankItem.Count; i++)
        {
            GameObject go = null;
            if (bReset)
            {
                go = GameObject.Instantiate(m_RewardItem, m_RewardGrid.transform);
                go.SetActive(true);
            }
            else
            {
                go = rewardGrid.GetChild(i).gameObject;
            }
            MarryMissionRankItem comp = CheckAndAddComp<MarryMissionRankItem>(go);
            comp.InitItem(lstRankItem[i], nMarryLovePoints);
        }
        if (bReset)
        {
            m_RewardGrid.Reposition();
            m_RewardScrollView.ResetPosition();
        }
        m_MyRankLabel.text = vMarryRewardData.MarryLovePoints.ToString();
    }
    void InitTargetItemList()
    {
        SMDMarryDailyMission vMarryDailyMission = GameManager.gameManager.PlayerDataPool.MarryBaseData.MarryDailyMission;
        // With no daily mission the target list is left as it is; the host panel also hides this
        // tab's button in that case.
        if (vMarryDailyMission == null)
        {
            return;
        }
        bool bReset = m_TargetGrid.transform.childCount == 0;
        List<TargetItem> lstTargetItem = new List<TargetItem>();
        for (int i = 0; i < vMarryDailyMission.MarryMissionUnits.Count; i++)
        {
            SMDMarryMissionUnit vData = vMarryDailyMission.MarryMissionUnits[i];
            if (vData != null)
            {
                int nDataId = vMarryDailyMission.MarryMissionUnits[i].DataId;
                FB_MarryActivityMission vMarryTarget = FB_MarryActivityMissionProvider.Instance.GetDataById(nDataId);
                if (vMarryTarget != null)
                {
                    TargetItem item = new TargetItem();
                    item.vData = vMarryTarget;
                    item.nCompTimes = vData.CompTimes;
                    int nState = 0;
                    // State is 0 while CompTimes is below LimitTimes and 1 once it reaches it;
                    // e.g. 3 of 3 gives 1, so finished targets sort after unfinished ones.
                    if (vData.CompTimes < vMarryTarget.LimitTimes)
                    {
                        nState = 0;
                    }
                    else
                    {
                        nState = 1;
                    }
                    item.nState = nState;
                    lstTargetItem.Add(item);
                }
            }
        }
        lstTargetItem.Sort(SortTargetList);
        for (int i = 0; i < lstTargetItem.Count; i++)
        {
            GameObject go = null;
            // Clones a new row when the grid has fewer children than targets; surplus children are
            // hidden by the loop below.
            if (bReset || i >= m_TargetGrid.transform.childCount)
            {
                go = GameObject.Instantiate(m_TargetItem, m_TargetGrid.transform);
                go.SetActive(true);
            }
            else
            {
                go = m_TargetGrid.transform.GetChild(i).gameObject;
            }
            MarryMissionTargetItem comp = CheckAndAddComp<MarryMissionTargetItem>(go);
            go.SetActive(true);
            comp.InitItem(lstTargetItem[i]);
        }
        for (int i = lstTargetItem.Count; i < m_TargetGrid.transform.childCount; i++)
        {
            m_TargetGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        // The scroll position is reset only on the first build, so a refresh keeps the player's
        // scroll.
        if (bReset)
        {
            m_TargetGrid.Reposition();
            m_TargetScrollView.ResetPosition();
        }
        else
        {
            m_TargetGrid.Reposition();
        }
    }

    /// <summary>
    /// Lower state comes first, then ascending ID; subtracting x from y in this order gives an
    /// ascending sort.
    /// </summary>
    int SortRewardList(RewardItem x, RewardItem y)
    {
        if (x.nState == y.nState)
        {
            return x.vData.ID - y.vData.ID;
        }
        return x.nState - y.nState;
    }

    int SortTargetList(TargetItem x, TargetItem y)
    {
        if (x.nState == y.nState)
        {
            return x.vData.SortId - y.vData.SortId;
        }
        return x.nState - y.nState;
    }

    private void ClosePanel()
    {
        SetRootObjActive(false);
    }

    public void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Audio.UISoundEnum.BTN_HELP, 1f);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(172006).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(172005), NGUIText.Alignment.Left);
    }

    /// <summary>
    /// Value types that pair a table row with its computed state for sorting and display.
    /// </summary>
    public struct RewardItem
    {
        public FB_MarryActivityMissionReward vData;
        public int nState;
    }

    public struct TargetItem
    {
        public FB_MarryActivityMission vData;
        public int nState;
        public int nCompTimes;
    }
}
