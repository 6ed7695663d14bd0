/*
 * Runs the popup that lists the ranking for one merge-consume activity. The open event carries an
 * activity id, which OnInitData stores, asks the server about (Action 0), and uses to set the tip
 * title from the show config. The rank-update event then runs UpdateRankData, which reads the
 * cached list and the player's own unit from MergeConsumeRankData for that stored id. It rebuilds
 * the grid and the self row from them. The open event must come first, otherwise the update reads
 * the default id.
 */
using Client;
using Shark;
using UnityEngine;

public class MergeConsumeRankTip : ComponentBase
{
    private UICommonTitle m_Title;
    private UIScrollView m_RankScroll;
    private UIGrid m_RankGrid;
    private GameObject m_RightRankItem;
    private MergeConsumeRankInfo m_SelfRankItem;
    private GameObject m_NoRanTips;
    private UILabel m_ValueLabel;

    /// <summary>
    /// Holds 0 until the first open event, and every update reads it.
    /// </summary>
    private int m_CurActivityID;

    private MergeConsumeRankData MergeConsumeRankData
    {
        get { return GameManager.gameManager.PlayerDataPool.MergeConsumeRankData; }
    }

    public override void Awake()
    {
        // InitAttribute runs first because the handlers use the widgets it caches.
        InitAttribute();
        // Registers both listeners during Awake. OnDisable and OnDestroy remove them.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenMergeRankTip, OnInitData);
        CEventManager.Instance.RegisterEvent(EEventType.Event_MergeConsumeRankUpdate, UpdateRankData);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenMergeRankTip, OnInitData);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MergeConsumeRankUpdate, UpdateRankData);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void InitAttribute()
    {
        AttributeList attr = GetAttrList();
        m_Title = this.CheckAndAddComp<UICommonTitle>(attr.m_lstGameObj[0]);
        m_Title.Init(830, true, false, MONEYTYPE.MoneyType_Diamond_Bind, MONEYTYPE.MoneyType_Money_Gold,
            MONEYTYPE.MoneyType_CUR_VIP);
        m_RankScroll = attr.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_RankGrid = attr.m_lstGameObj[2].GetComponent<UIGrid>();
        m_RightRankItem = attr.m_lstGameObj[3];
        m_SelfRankItem = this.CheckAndAddComp<MergeConsumeRankInfo>(attr.m_lstGameObj[4]);
        m_NoRanTips = attr.m_lstGameObj[5];
        m_ValueLabel = attr.m_lstLabel[0];
    }

    private void OnInitData(int activityId)
    {
        m_CurActivityID = activityId;

        // The request goes out before the title is set. Its reply reaches this view later, through
        // the rank-update event.
        CG_MergeRankActivity_Ask msg = new CG_MergeRankActivity_Ask();
        msg.Action = 0;
        msg.ActivityId = m_CurActivityID;
        NetworkSystem.Instance.SendMessage(msg);
        // A missing activity or show row returns early and leaves the title from the previous
        // open.
        var tempSmdActivityTrigger = MergeConsumeRankData.GetActivityDataByActivityId(m_CurActivityID);
        if (tempSmdActivityTrigger == null)
        {
            return;
        }

        var tempMergeRankShow = FB_MergeRankShowProvider.Instance.GetDataById(tempSmdActivityTrigger.Kind);
        if (tempMergeRankShow == null)
        {
            return;
        }

        UIManager.SetLabel(m_ValueLabel,
            StrDictionary.GetClientDictionaryString(tempMergeRankShow.TipTitleText));
    }

    private void UpdateRankData()
    {
        var tempSMDRankActivityData = MergeConsumeRankData.GetMergeConsumeRankList(m_CurActivityID);
        // A null or empty list shows the no-rank tip and hides the scroll, but the self row below
        // is still refreshed.
        if (tempSMDRankActivityData == null || tempSMDRankActivityData.RankList.Count <= 0)
        {
            m_NoRanTips.SetActive(true);
            m_RankScroll.gameObject.SetActive(false);
        }
        else
        {
            m_NoRanTips.SetActive(false);
            m_RankScroll.gameObject.SetActive(true);
            int nCount = 0;
            for (int i = 0; i < tempSMDRankActivityData.RankList.Count; i++)
            {
                // Reuses the grid child at index nCount, or creates one from the template item, so
                // rows persist across updates.
                GameObject go = UITool.GetOrCreateGo(nCount, m_RankGrid.transform, m_RightRankItem);
                go.SetActive(true);
                this.CheckAndAddComp<MergeConsumeRankInfo>(go).OnInitData(tempSMDRankActivityData.RankList[i], i);
                nCount++;
            }

            // Hides children left from a longer earlier list; for example, 10 children and 7 ranks
            // hide the last 3.
            for (int i = nCount; i < m_RankGrid.transform.childCount; i++)
            {
                m_RankGrid.transform.GetChild(i).gameObject.SetActive(false);
            }

            // Repositions after the activation changes so that hidden rows leave no gaps, then
            // scrolls back to the top.
            m_RankGrid.Reposition();
            m_RankScroll.ResetPosition();
        }

        var myUnit = MergeConsumeRankData.GetMyRankUnit(m_CurActivityID);
        if (myUnit == null)
        {
            m_SelfRankItem.SetRootObjActive(false);
            return;
        }
        m_SelfRankItem.SetRootObjActive(true);
        // IntParam3 is used as a 1-based rank. Rank 1 becomes index 0 and shows the gold medal,
        // and rank 4 becomes index 3 and shows "4".
        m_SelfRankItem.OnInitData(myUnit, myUnit.IntParam3 - 1, true);
    }
}
