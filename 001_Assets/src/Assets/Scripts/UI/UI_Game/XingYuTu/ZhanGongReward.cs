/*
 * Shows the ShenYu score reward panel: the current point total, a deadline string built from
 * ShenYuMatchTime, and one row per FB_ShenYuFengHaoBase entry with a positive Point. UpdataPanel
 * refreshes all three; it runs in Awake and again on each Event_UpdateShenYuScoreRewardPanel. The
 * grid orders the rows with CustomCompare.
 */
using Shark;
using System;
using UnityEngine;

/// <summary>
/// 获得奖励
/// </summary>
public class ZhanGongReward : ComponentBase
{
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_RightItem;
    private GameObject itemRoot01;
    private UILabel m_ZhanGongCount;
    private UILabel m_Deadline;
    private UIButton m_TipsBtn;
    /// <summary>
    /// Read through the player data pool on every access rather than stored.
    /// </summary>
    private ShenYuData m_ShenYuData => GameManager.gameManager.PlayerDataPool.ShenYuData;

    public override void Awake()
    {
        // The extra node is created once and passed to HideChildren and GetChild each time the
        // rows are rebuilt.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        InitAttribute();
        UpdataPanel();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenYuScoreRewardPanel, UpdataPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenYuScoreRewardPanel, UpdataPanel);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void InitAttribute()
    {
        var attrList = GetAttrList();
        m_ScrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_RightItem = attrList.m_lstGameObj[2];
        m_ZhanGongCount = attrList.m_lstLabel[0];
        m_Deadline = attrList.m_lstLabel[1];
        m_TipsBtn = attrList.m_lstUIButton[0];
        m_TipsBtn.onClick.Add(new EventDelegate(HelpBtnOnClick));
        m_Grid.onCustomSort = CustomCompare;
    }

    // 帮助提示
    private void HelpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        string _ConfirmText = StrDictionary.GetClientDictionaryString(99238);
        string _HeadText = StrDictionary.GetClientDictionaryString(99237);
        HelpTipsUI.OpenWaitBox(_ConfirmText.Replace("\\n", "\n"), _HeadText);
    }

    // 显示称号奖励
    private void InitRewardList()
    {
        var allData = FB_ShenYuFengHaoBaseProvider.Instance.ListData;
        // Existing rows are hidden and fetched again through itemRoot01 rather than destroyed.
        // Entries with Point 0 or less get no row.
        NGUITools.HideChildren(m_Grid, itemRoot01);
        for (int i = 0; i < allData.Count; i++)
        {
            if (allData[i].Point > 0)
            {
                GameObject rightItemObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_RightItem);
                rightItemObj.CheckAndAddComp<RightItem>().InitRightItem(allData[i]);
            }
        }
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }

    // 获取积分
    private void UpdateShenYuPoint()
    {
        UIManager.SetLabel(m_ZhanGongCount, m_ShenYuData.ShenYuPoint.ToString());
    }

    // 显示时间
    private void UpdateTimeLimit()
    {
        // Takes two two-digit fields from the low digits: 1215 gives 12 and 15, and 31215 gives
        // the same.
        string _Deadline = StrDictionary.GetClientDictionaryString(99255, m_ShenYuData.ShenYuMatchTime % 10000 / 100, m_ShenYuData.ShenYuMatchTime % 100);
        UIManager.SetLabel(m_Deadline, _Deadline);
    }

    private void UpdataPanel()
    {
        UpdateShenYuPoint();
        UpdateTimeLimit();
        InitRewardList();
    }

    private int CustomCompare(Transform a, Transform b)
    {
        RightItem A = a.gameObject.CheckAndAddComp<RightItem>();
        RightItem B = b.gameObject.CheckAndAddComp<RightItem>();
        // Rows sort ascending by m_SortIndex, with ties broken by m_TableId; (1, 7) comes before
        // (1, 9), and both come before (2, 3). CheckAndAddComp adds a RightItem to any row that
        // lacks one.
        if (A.m_SortIndex != B.m_SortIndex)
        {
            return A.m_SortIndex - B.m_SortIndex;
        }
        return A.m_TableId - B.m_TableId;
    }
}
