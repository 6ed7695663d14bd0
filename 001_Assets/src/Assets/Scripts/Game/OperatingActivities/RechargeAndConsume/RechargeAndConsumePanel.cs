/*
 * Shows the reward list and countdown for one recharge-or-consume activity, chosen by the player's
 * RechargeAndConsume value. SwitchTag loads the base row for that id and a reward row whose id is
 * read from mission data. It then starts a timer on UpdateCoolDown and calls UpdatePanel.
 * UpdatePanel orders reward entries by the stage GetStage computes, fills a RechargeAndConsumeTag
 * per entry, and writes the description and progress labels; the event registered in Awake reruns
 * it. The four handled base ids, 101 to 104, each read their own end time and mission data.
 */
using UnityEngine;
using System;
using Shark;

public class RechargeAndConsumePanel : ComponentBase
{
    private GameObject m_ItemObj;
    private UIGrid m_ItemGrid;

    private UILabel m_DescLabel1;
    private UILabel m_DescLabel2;
    private UILabel m_TimeLabel;
    private GameObject itemRoot01;

    private GameObject m_Info;
    private GameObject m_TextureInfo;

    private FB_SYHRechargeAndConsumeReward vCurRechargeTab;
    private FB_RechargeAndConsumeBase vCurBaseTab;

    // Use this for initialization
    public override void Awake()
    {
        // The fields must be set here, because Awake ends by calling OnEnable directly, which runs
        // SwitchTag and UpdatePanel.
        InitAttr();
        if(itemRoot01 == null)
        {
            // itemRoot01 is the extra node that UpdatePanel passes with the grid to
            // NGUITools.HideChildren and GetChild.
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // This is removed only in OnDestroy, so the handler stays registered while the panel is
        // disabled.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateRechargeAndConsumePanel, UpdatePanel);
        OnEnable();
    }

    private void InitAttr()
    {
        AttributeList attributeList = GetAttrList();
        var UILabelList = attributeList.m_lstLabel;

        // Entry 0 is the template passed to GetChild for each reward row, and entry 1 carries the
        // UIGrid.
        m_ItemObj = attributeList.m_lstGameObj[0];
        m_ItemGrid = attributeList.m_lstGameObj[1].GetComponent<UIGrid>();

        m_DescLabel1 = UILabelList[0];
        m_DescLabel2 = UILabelList[1];
        m_TimeLabel = UILabelList[2];
        // LabelInfo and TextureInfo must exist as direct children; otherwise Find returns null and
        // reading gameObject throws.
        m_Info = transform.Find("LabelInfo").gameObject;
        m_TextureInfo = transform.Find("TextureInfo").gameObject;
    }

    public override void OnEnable()
    {
        OnClickTag();
    }

    public override void OnDisable()
    {
        // Resetting to -1 lets the next SwitchTag create a new timer.
        TimerManager.Inst.RemoveTimer(timerID);
        timerID = -1;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateRechargeAndConsumePanel, UpdatePanel);
    }

    /// <summary>
    /// -1 means no countdown timer is held.
    /// </summary>
    int timerID = -1;
    public void UpdateCoolDown(System.Object o)
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        if(vCurBaseTab == null)
        {
            return;
        }
        TimeSpan time = TimeSpan.Zero;
        // CurServerTime times 10000 is used as DateTime ticks of 100 ns, which treats it as a
        // millisecond count. Ids other than 101 to 104 leave time at zero, which reaches the ended
        // branch below.
        if(vCurBaseTab.ID == 101)
        {
            time = serverCfg.OneRechargeEndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
        }
        else if(vCurBaseTab.ID == 102)
        {
            time = serverCfg.OneConsumeEndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
        }
        else if (vCurBaseTab.ID == 103)
        {
            time = serverCfg.TotalRechargeEndTime-new DateTime(ServerTimeHelper.CurServerTime * 10000);
        }
        else if (vCurBaseTab.ID == 104)
        {
            time = serverCfg.TotalConsumeEndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
        }

        // The label shows the two largest units. For example, 1 day 5 hours 30 minutes prints days
        // and hours, under a day prints hours and minutes, and under an hour prints minutes only.
        if(time.Days > 0)
        {
            m_TimeLabel.text = time.Days + Utils.Day + time.Hours + Utils.Hour;
        }
        else if(time.Hours > 0)
        {
            m_TimeLabel.text = time.Hours + Utils.Hour + time.Minutes + Utils.Minute;
        }
        else
        {
            m_TimeLabel.text = time.Minutes + Utils.Minute;
        }

        // This check runs after formatting, so an ended activity overwrites the label. The timer
        // is removed so later ticks stop, and Event_CheckXianYuTag is fired.
        if (time.TotalSeconds <= 0)
        {
            m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1667049);
            TimerManager.Inst.RemoveTimer(timerID);
            timerID = -1;
            CEventManager.Instance.FireEvent(EEventType.Event_CheckXianYuTag);
        }
    }

    void SwitchTag(int nObjId)
    {
        // A missing base or reward row returns early and leaves the previous tab's rows in place.
        FB_RechargeAndConsumeBase curTabData = FB_RechargeAndConsumeBaseProvider.Instance.GetDataById(nObjId);
        if(curTabData == null)
        {
            return;
        }
        // The reward row id is the value stored in the mission data slot named by the base row's
        // RewardMD.
        FB_SYHRechargeAndConsumeReward curRechargData = FB_SYHRechargeAndConsumeRewardProvider.Instance.GetDataById(
            GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)curTabData.RewardMD));
        if (curRechargData == null)
        {
            return;
        }
        vCurBaseTab = curTabData;
        vCurRechargeTab = curRechargData;
        // The guard keeps a single timer across repeated SwitchTag calls, such as each OnEnable.
        if(timerID < 0)
            timerID = TimerManager.Inst.CreateTimer(0f, 1f, -1, false, UpdateCoolDown);
        // This is called directly so the label and list are filled without waiting for the timer.
        UpdateCoolDown(null);
        UpdatePanel();
    }

    public void OnClickTag()
    {
        SwitchTag(GameManager.gameManager.PlayerDataPool.RechargeAndConsume);
    }

    public void UpdatePanel()
    {
        // Needs vCurRechargeTab and vCurBaseTab already set by SwitchTag. It hides the grid's
        // existing rows before the passes below fill rows again.
        NGUITools.HideChildren(m_ItemGrid, itemRoot01);
        // Three passes over the same entries list stage 1 first, then stage 3, then stage 2. Each
        // pass skips entries that have no bonus-by-stage row at AwardIndex + i or that have a
        // negative gold value.
        for (int i=0;i<vCurRechargeTab.Count;i++)
        {
            if (FB_SYHBonusByStageProvider.Instance.GetDataById(vCurRechargeTab.AwardIndex + i) == null)
            {
                continue;
            }

            if (vCurRechargeTab.GetGoldList(i) < 0)
            {
                continue;
            }

            int vCurStage = GetStage(i);
            if (vCurStage != 1)
            {
                continue;
            }
            GameObject go = NGUITools.GetChild(this.m_ItemGrid.gameObject, itemRoot01, m_ItemObj);
            var ctrl = CheckAndAddComp<RechargeAndConsumeTag>(go);
            ctrl.Init(vCurRechargeTab,vCurBaseTab,vCurStage,i);
        }

        for (int i = 0; i < vCurRechargeTab.Count; i++)
        {
            if (FB_SYHBonusByStageProvider.Instance.GetDataById(vCurRechargeTab.AwardIndex + i) == null)
            {
                continue;
            }

            if (vCurRechargeTab.GetGoldList(i) < 0)
            {
                continue;
            }

            int vCurStage = GetStage(i);
            if (vCurStage != 3)
            {
                continue;
            }
            GameObject go = NGUITools.GetChild(this.m_ItemGrid.gameObject, itemRoot01, m_ItemObj);
            var ctrl = CheckAndAddComp<RechargeAndConsumeTag>(go);
            ctrl.Init(vCurRechargeTab, vCurBaseTab, vCurStage, i);
        }

        for (int i = 0; i < vCurRechargeTab.Count; i++)
        {
            if (FB_SYHBonusByStageProvider.Instance.GetDataById(vCurRechargeTab.AwardIndex + i) == null)
            {
                continue;
            }

            if (vCurRechargeTab.GetGoldList(i) < 0)
            {
                continue;
            }

            int vCurStage = GetStage(i);
            if (vCurStage != 2)
            {
                continue;
            }
            GameObject go = NGUITools.GetChild(this.m_ItemGrid.gameObject, itemRoot01, m_ItemObj);
            var ctrl = CheckAndAddComp<RechargeAndConsumeTag>(go);
            ctrl.Init(vCurRechargeTab, vCurBaseTab, vCurStage, i);
        }
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;    
        // Id 101 hides the info labels, while 102 to 104 show the description text and the raw
        // number from their own mission data slot.
        if (vCurBaseTab.ID == 101)
        {
            m_Info.SetActive(false);
        }
        else if (vCurBaseTab.ID == 102)
        {
            m_Info.SetActive(true);
            m_DescLabel1.text = StrDictionary.GetClientDictionaryString(vCurRechargeTab.DescStrId);
            m_DescLabel2.text = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_YXJB_ONE_PAY).ToString();
        }
        else if (vCurBaseTab.ID == 103)
        {
            m_Info.SetActive(true);
            m_DescLabel1.text = StrDictionary.GetClientDictionaryString(vCurRechargeTab.DescStrId);
            m_DescLabel2.text = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_BUGIFT_TOTAL_PAY).ToString();
        }
        else if(vCurBaseTab.ID == 104)
        {
            m_Info.SetActive(true);
            m_DescLabel1.text = StrDictionary.GetClientDictionaryString(vCurRechargeTab.DescStrId);
            m_DescLabel2.text = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_YXJB_TOTAL_PAY).ToString();
        }
        m_ItemGrid.Reposition();
        // The grid's parent must hold a UIScrollView, which is reset after the rows are
        // repositioned.
        m_ItemGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();

        UpdateTextureInfo();
        
    }

    private void UpdateTextureInfo()
    {
        for (int i = 0; i < m_TextureInfo.transform.childCount; i++)
        {
            // Each TextureInfo child must be named with an integer, since int.Parse throws
            // otherwise. Only the child matching the current base id stays active.
            if (int.Parse(m_TextureInfo.transform.GetChild(i).name) == vCurBaseTab.ID)
            {
                m_TextureInfo.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                m_TextureInfo.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    private int GetStage(int nIndex)
    {
        // Stays 0 for base ids other than 101 to 104, so such entries appear in none of
        // UpdatePanel's three passes.
        int vCurStage = 0;
        if (vCurBaseTab.ID == 101)
        {
            // The slot read is EMDI_BUGIFT_TOTAL_PAY_RECORD offset by nIndex, one per entry.
            int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_BUGIFT_TOTAL_PAY_RECORD + nIndex);
            // The last two digits decide first. For example, 305 gives stage 1, 300 gives stage 3
            // because 3 is below 99, and 9900 gives stage 2.
            if (missionData % 100 > 0)
            {
                vCurStage = 1;
            }
            else if ( missionData/100  < 99)
            {
                vCurStage = 3;
            }
            else
            {
                vCurStage = 2;
            }
        }
        else if (vCurBaseTab.ID == 102)
        {
            int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_YXJB_ONE_PAY_RECORD);
            // Once the total in EMDI_YXJB_ONE_PAY reaches this entry's gold value, bit nIndex of
            // the record gives stage 2 when set or 1 when clear; below the threshold the stage is
            // 3. For example, gold 500, a total of 600 and a clear bit give stage 1.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_YXJB_ONE_PAY) >= vCurRechargeTab.GetGoldList(nIndex))
            {
                if (BitOperator.GetBitFlag(missionData, nIndex))
                {
                    vCurStage = 2;
                }
                else
                {
                    vCurStage = 1;
                }
            }
            else
            {
                vCurStage = 3;
            }
        }
        else if (vCurBaseTab.ID == 103)
        {
            int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_BUGIFT_TOTAL_RECORD);
            // This uses the same rule as id 102, with the EMDI_BUGIFT_TOTAL_PAY total and the bits
            // in EMDI_BUGIFT_TOTAL_RECORD.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_BUGIFT_TOTAL_PAY) >= vCurRechargeTab.GetGoldList(nIndex))
            {
                if (BitOperator.GetBitFlag(missionData, nIndex))
                {
                    vCurStage = 2;
                }
                else
                {
                    vCurStage = 1;
                }
            }
            else
            {
                vCurStage = 3;
            }
        }
        else if(vCurBaseTab.ID == 104)
        {
            int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_YXJB_TOTAL_PAY_RECORD);
            // This uses the same rule again, with the EMDI_YXJB_TOTAL_PAY total and the bits in
            // EMDI_YXJB_TOTAL_PAY_RECORD.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_YXJB_TOTAL_PAY) >= vCurRechargeTab.GetGoldList(nIndex))
            {
                if (BitOperator.GetBitFlag(missionData, nIndex))
                {
                    vCurStage = 2;
                }
                else
                {
                    vCurStage = 1;
                }
            }
            else
            {
                vCurStage = 3;
            }
        }
        return vCurStage;
    }
}
