/*
 * Shows the claim rows of a merge recharge activity and counts down to its end. OnEnable leads
 * through OnClickTag to SwitchTag, which picks the base row from player data and the reward row
 * from mission data. SwitchTag stores both rows in vCurBaseTab and vCurRechargeTab, starts a timer
 * that calls UpdateCoolDown, and rebuilds the list. UpdatePanel builds one
 * MergeRechargeAndConsumeTag row per reward index, ordered by the claim stage from GetStage, and
 * the update event runs it again. UpdatePanel and GetStage read the stored rows, so SwitchTag must
 * have stored them before either runs.
 */
using System;
using System.Collections.Generic;
using Shark;
using Games.Item;
using UnityEngine;
public class MergeRechargeAndConsumePanel: ComponentBase
{
    GameObject m_ItemObj;
    UIGrid m_ItemGrid;
    UILabel m_DescLabel1;
    UILabel m_DescLabel2;
    UILabel m_TimeLabel;

    GameObject itemRoot01 = null;

    GameObject m_Info;
    GameObject m_TextureInfo;
    /// <summary>
    /// Id of the countdown timer, or -1 when none is running. SwitchTag creates a timer only while
    /// this is negative, and OnDisable and the expiry branch of UpdateCoolDown remove it and reset
    /// it to -1, so repeated OnEnable calls do not stack timers.
    /// </summary>
    private int timerID = -1;


    /// <summary>
    /// Reward row that SwitchTag finds through mission data. It supplies the thresholds
    /// (GetGoldList), the row count and the AwardIndex base used by UpdatePanel and GetStage.
    /// </summary>
    FB_SYHRechargeAndConsumeReward vCurRechargeTab;
    FB_RechargeAndConsumeBase vCurBaseTab;
    public override void Awake()
    {
        InitAttr();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // The update event rebuilds the rows from the stored tables. The listener is removed in
        // OnDestroy, not OnDisable, so it stays registered while the panel is hidden.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateRechargeAndConsumePanel, UpdatePanel);
        // Called directly so the panel selects its tab and fills itself as soon as setup ends.
        OnEnable();
    }
    void InitAttr()
    {
        // Entries are read by position, so the AttributeList must hold the row template at
        // GameObject slot 0 and the grid at slot 1. It must also hold the two description labels
        // and the time label at label slots 0 to 2.
        AttributeList list = GetAttrList();
        List<UILabel> listLabel = list.m_lstLabel;
        m_ItemObj = list.m_lstGameObj[0];
        m_ItemGrid = list.m_lstGameObj[1].GetComponent<UIGrid>();

        m_DescLabel1 = listLabel[0];
        m_DescLabel2 = listLabel[1];
        m_TimeLabel = listLabel[2];
        m_Info = transform.Find("LabelInfo").gameObject;
        m_TextureInfo = transform.Find("TextureInfo").gameObject;
    }

    public override void OnEnable()
    {
        OnClickTag();
    }
    public override void OnDisable()
    {
        TimerManager.Inst.RemoveTimer(timerID);
        timerID = -1;
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateRechargeAndConsumePanel, UpdatePanel);
    }

    
    /// <summary>
    /// Timer callback; the argument is not read. Only base row 10106 gets a real remaining time,
    /// measured to MergeTotalRechargeEndTime; for any other row OpenTime stays zero and the label
    /// shows 0 seconds. The largest nonzero unit picks the format: 1 day 2 h 3 min 4 s prints days
    /// through seconds, while 5 min 6 s prints only minutes and seconds.
    /// </summary>
    public void UpdateCoolDown(object o)
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        if (vCurBaseTab == null ) { 
            return;
        }
        TimeSpan OpenTime = TimeSpan.Zero;
        if (vCurBaseTab.ID == 10106) {
            // Multiplying by 10000 turns CurServerTime into DateTime ticks of 100 ns, which treats
            // it as milliseconds.
            OpenTime = serverCfg.MergeTotalRechargeEndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
        }
        if (OpenTime.Days > 0)
        {

            m_TimeLabel.text = OpenTime.Days.ToString() + Utils.Day +
            OpenTime.Hours.ToString() + Utils.Hour +
            OpenTime.Minutes.ToString() + Utils.Minute +
            OpenTime.Seconds.ToString() + Utils.Second;
        }
        else if (OpenTime.Hours > 0)
        {
            m_TimeLabel.text = OpenTime.Hours.ToString() + Utils.Hour +
            OpenTime.Minutes.ToString() + Utils.Minute +
            OpenTime.Seconds.ToString() + Utils.Second;
        }
        else if (OpenTime.Minutes > 0)
        {
            m_TimeLabel.text = OpenTime.Minutes.ToString() + Utils.Minute +
            OpenTime.Seconds.ToString() + Utils.Second;
        }
        else if (OpenTime.Seconds >= 0)
        {
            m_TimeLabel.text = OpenTime.Seconds.ToString() + Utils.Second;
        } else { 
            if (OpenTime.Seconds < 0)
            {
                // Reached only once the end has passed: days, hours and minutes are not positive
                // and seconds are negative. The label gets the ended text, and the timer is
                // removed and its id reset so SwitchTag can start a new one.
                m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1667049);
                TimerManager.Inst.RemoveTimer(timerID);
                timerID = -1;
                CEventManager.Instance.FireEvent(EEventType.Event_CheckXianYuTag);
            }
        }

    }
    /// <summary>
    /// Needs both lookups to succeed: first the base row for nObjId, then the reward row whose id
    /// is the mission value stored under the base row's RewardMD. If either is missing, the method
    /// returns and the previous tables, timer and rows stay as they were.
    /// </summary>
    void SwitchTag(int nObjId)
    {
        FB_RechargeAndConsumeBase vTab = FB_RechargeAndConsumeBaseProvider.Instance.GetDataById(nObjId);
        if (vTab == null)
        {
            return;
        }
        int md = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vTab.RewardMD);
        FB_SYHRechargeAndConsumeReward vRechargeTab = FB_SYHRechargeAndConsumeRewardProvider.Instance.GetDataById(md);
        if (vRechargeTab == null)
        {
            return;
        }

        vCurBaseTab = vTab;
        vCurRechargeTab = vRechargeTab;
        if (timerID < 0) {
            timerID = TimerManager.Inst.CreateTimer(0, 1, -1, false, UpdateCoolDown);
        }
        // Runs the countdown once now so the label is filled before the first timer tick, then
        // rebuilds the rows.
        UpdateCoolDown(null);
        UpdatePanel();
    }
    public void OnClickTag()
    {
        int nBaseId = GameManager.gameManager.PlayerDataPool.RechargeAndConsume;
        SwitchTag(nBaseId);
    }
    public void UpdatePanel()
    {
        // Hides the existing rows first. The three passes below then request rows from GetChild in
        // stage order 1, 3, 2, so claimable rewards come first, unreached ones next and claimed
        // ones last.
        NGUITools.HideChildren(m_ItemGrid, itemRoot01, 0);
        for (int i = 0; i < vCurRechargeTab.Count; i++)
        {
            Shark.FB_SYHBonusByStage stage= FB_SYHBonusByStageProvider.Instance.GetDataById(vCurRechargeTab.AwardIndex + i);
            if (stage == null)
            {
                continue;
            }
            // A negative threshold marks an unused slot and is skipped. Indexes whose stage entry
            // is missing are skipped as well, so Tag.Init never receives an index without a stage
            // row.
            if (vCurRechargeTab.GetGoldList(i) >=0)
            {
                int nStage = GetStage(i);
                if (nStage == 1)
                {
                    GameObject obj = NGUITools.GetChild(m_ItemGrid.gameObject, itemRoot01, m_ItemObj);
                    MergeRechargeAndConsumeTag tab = this.CheckAndAddComp<MergeRechargeAndConsumeTag>(obj);
                    tab.Init(vCurRechargeTab, vCurBaseTab, nStage, i);
                }
            }
        }
        for (int i = 0; i < vCurRechargeTab.Count; i++)
        {
            Shark.FB_SYHBonusByStage stage = FB_SYHBonusByStageProvider.Instance.GetDataById(vCurRechargeTab.AwardIndex + i);
            if (stage == null)
            {
                continue;
            }
            if (vCurRechargeTab.GetGoldList(i) >= 0)
            {
                int nStage = GetStage(i);
                if (nStage == 3)
                {
                    GameObject obj = NGUITools.GetChild(m_ItemGrid.gameObject, itemRoot01, m_ItemObj);
                    MergeRechargeAndConsumeTag tab = this.CheckAndAddComp<MergeRechargeAndConsumeTag>(obj);
                    tab.Init(vCurRechargeTab, vCurBaseTab, nStage, i);
                }
            }
        }
        for (int i = 0; i < vCurRechargeTab.Count; i++)
        {
            Shark.FB_SYHBonusByStage stage = FB_SYHBonusByStageProvider.Instance.GetDataById(vCurRechargeTab.AwardIndex + i);
            if (stage == null)
            {
                continue;
            }
            if (vCurRechargeTab.GetGoldList(i) >= 0)
            {
                int nStage = GetStage(i);
                if (nStage == 2)
                {
                    GameObject obj = NGUITools.GetChild(m_ItemGrid.gameObject, itemRoot01, m_ItemObj);
                    MergeRechargeAndConsumeTag tab = this.CheckAndAddComp<MergeRechargeAndConsumeTag>(obj);
                    tab.Init(vCurRechargeTab, vCurBaseTab, nStage, i);
                }
            }
        }

        m_DescLabel1.text = StrDictionary.GetClientDictionaryString(vCurRechargeTab.DescStrId);
        // Shows the raw progress value that GetStage compares against each threshold.
        m_DescLabel2.text = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)EMissionDataId.MDI_RegisterVersionRecharge).ToString();
        m_ItemGrid.Reposition();
        // The grid's parent must carry a UIScrollView; resetting it moves the list back to its
        // start after the rows change.
        m_ItemGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        UpdateTextureInfo();

    }

    /// <summary>
    /// Activates only the TextureInfo child whose name, parsed as an integer, equals the base row
    /// id. int.Parse throws FormatException for any child whose name is not a number.
    /// </summary>
    void UpdateTextureInfo()
    {
        Transform trans = m_TextureInfo.transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform tempT = trans.GetChild(i);
            if (int.Parse(tempT.name) == vCurBaseTab.ID)
            {
                tempT.gameObject.SetActive(true);
            }
            else
            {
                tempT.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Compares progress (MDI_RegisterVersionRecharge) with the threshold of row nIndex, then reads
    /// bit nIndex of the claim record. Example: thresholds 100 and 500, progress 300 and only bit 0
    /// set give row 0 stage 2 and row 1 stage 3. Stage 0 is never returned, since every path
    /// reassigns it. For base rows other than 10106, both mission ids stay -1.
    /// </summary>
    int GetStage(int nIndex)
    {
        // 0=不可领取 1=可领取 2=已领取 3=不可领取 未领取
        int nStage = 0;
        EMissionDataId mid = (EMissionDataId)(-1);
        EMissionDataId eCurMid = (EMissionDataId)(-1);
        if (vCurBaseTab.ID == 10106) {
            mid = EMissionDataId.MDI_RegisterTotalRechargeRewardRecord;
            eCurMid = EMissionDataId.MDI_RegisterVersionRecharge;
        }
        int n = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(mid);
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(eCurMid) >= vCurRechargeTab.GetGoldList(nIndex))
        {
            if (BitOperator.GetBitFlag(n, nIndex))
            {
                nStage = 2;
            }
            else
            {
                nStage = 1;
            }
        }

        else {
           
            nStage = 3;
        }
            return nStage;
    }
}
