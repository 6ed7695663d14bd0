/*
 * Drives one row of an online-time gift list: it shows the row's rewards, counts down until the
 * player has been online long enough, and then enables a claim button. A list owner calls InitItem
 * first, since it stores the tier's threshold and the cumulative time of earlier tiers, and then
 * calls StartCountDown, which picks hidden, counting or claimable from the total online seconds.
 * While counting, a per-object timer calls CountDown, and at zero it switches to the claim button
 * and fires refresh events. SetDone, IsDone and IsCountDown let the owner mark and query claimed
 * or counting rows.
 */
using System;
using System.Collections.Generic;
using hotfix.FB;
using Shark;
using UnityEngine;

public class OnLineGiftTag : ComponentBase
{
    public UIGrid m_CommonGrid;
    public GameObject m_CommonGiftObj;
    public GameObject m_DoneIcon;
    private GameObject itemRoot01;
    public GameObject m_TimeBtn;
    public GameObject m_ActivityBtn;
    public GameObject CanOpenEffect;
    public UILabel m_OnLineTime;
    public UILabel m_AllTime;
    public UILabel m_TimeLabel;
    private int m_CommonId;
    private long m_FixedTime;
    public FB_OperationActivityGift m_Data;
    private int nOnlineAllTime;
    private UIScrollView parentScrollView;

    public int Index { get; set; }

    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        m_CommonGrid        = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_CommonGiftObj     = attrList.m_lstGameObj[2];
        m_DoneIcon          = attrList.m_lstGameObj[3];
        m_TimeBtn           = attrList.m_lstGameObj[4];
        m_ActivityBtn       = attrList.m_lstGameObj[5];
        CanOpenEffect       = attrList.m_lstGameObj[6];
        m_OnLineTime        = attrList.m_lstLabel[0];
        m_AllTime           = attrList.m_lstLabel[1];
        m_TimeLabel         = attrList.m_lstLabel[2];
        // itemRoot01 is the hidden pool root that NGUITools.HideChildren and GetChild in
        // UpdateCommonGiftList use to recycle gift items.
        if (itemRoot01 == null)
        {
			itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        // The effect is created only when the holder has no children, so running Awake again does
        // not stack a second copy.
        if (CanOpenEffect.transform.childCount <= 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", CanOpenEffect, 0, "BG_FirstEffect");
        }
        UIEventListener.Get(m_ActivityBtn.transform.Find("Bg").gameObject).onClick = OnLineBtnOnClick;
        CheckAndAddComp <SignGiftItem>(m_CommonGiftObj);
    }

    public void InitItem(FB_OperationActivityGift vData, int nIndex, int AllTime, UIScrollView scrollView)
    {
        parentScrollView = scrollView;
        nOnlineAllTime = AllTime;
        Index = nIndex;
        m_Data = vData;
        // The row number is shown 1-based.
        m_OnLineTime.text = StrDictionary.GetClientDictionaryString(2003253, nIndex + 1);
        // The threshold is the earlier tiers' total plus this tier's seconds. For example, AllTime
        // 600 and Param 300 give (600+300)/60 = 15 minutes.
        var iMinute = (nOnlineAllTime + vData.Param) / 60;
        m_AllTime.text = StrDictionary.GetClientDictionaryString(2003254, iMinute);
        UpdateCommonGiftList(vData);
        m_TimeBtn.SetActive(false);
    }

    private int nTimeId = -1;
    public void StartCountDown()
    {
        var curState = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACC_ONLINE_TIME);
        // The stored online seconds are added to the seconds since login, converted from
        // milliseconds.
        curState += (int) ((ServerTimeHelper.CurServerTime - GameManager.gameManager.PlayerDataPool.LoginTime) / 1000);
        // This test reduces to curState < nOnlineAllTime, which means the earlier tiers are not
        // finished yet, so the row shows neither button.
        if (m_Data.Param < m_Data.Param + nOnlineAllTime - curState)
        {
            m_ActivityBtn.SetActive(false);
            m_TimeBtn.SetActive(false);
            if (nTimeId > 0)
            {
                nTimeId = -1;
            }
        }
        else if (curState < (m_Data.Param + nOnlineAllTime))
        {
            if (!m_TimeBtn.activeSelf)
            {
                // For example, with nOnlineAllTime 600, Param 300 and curState 700, 200 seconds
                // remain, which shows as "03:20".
                m_FixedTime = m_Data.Param + nOnlineAllTime - curState;
                m_ActivityBtn.SetActive(false);
                m_TimeBtn.SetActive(true);
                // The first value is rendered at once, so the label is filled before the timer's
                // first tick.
                CountDown(null);
                // The timer id is kept for RemoveTimer, and IsCountDown reads it as active while
                // it is above zero.
                nTimeId = CreateAndAddTimer(0, 1, -1, false, CountDown);
            }
        }
        else
        {
            if (nTimeId > 0)
            {
                nTimeId = -1;
            }
            m_ActivityBtn.SetActive(true);
        }
    }

    /// <summary>
    /// The method formats the remaining seconds as mm:ss and then decrements. For example, 125
    /// becomes "02:05". Minutes of 100 or more print with three digits.
    /// </summary>
    private void CountDown(object obj)
    {
        if(m_FixedTime == 0)
        {
            // The Unity null check stops the method from touching the UI after the object has been
            // destroyed.
            if(!gameObject)
            { return; }
            m_ActivityBtn.SetActive(true);
            m_TimeBtn.SetActive(false);
            RemoveTimer(nTimeId);
            m_FixedTime = 0;
            // These events let the red dots and the gift list update once the gift becomes
            // claimable.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateOperationActivityRedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateOnLineGiftList);
        }
        var strMinute = "";
        if (m_FixedTime / 60 > 0)
        {
            if (m_FixedTime / 60 < 10)
            { strMinute += "0"; }
            strMinute += (m_FixedTime / 60) + ":";
        }
        else
        {
            strMinute += "00:";
        }
        if (m_FixedTime % 60 > 0)
        {
            if (m_FixedTime % 60 < 10)
            { strMinute += "0"; }
            strMinute += m_FixedTime % 60;
        }
        else
        {
            strMinute += "00";
        }
        m_TimeLabel.text = strMinute;
        m_FixedTime--;
    }

    /// <summary>
    /// Claimed state is held only in m_DoneIcon's visibility, and IsDone reads it back.
    /// </summary>
    public void SetDone()
    {
        RemoveTimer(nTimeId);
        if (!m_DoneIcon.activeSelf)
        {
            m_DoneIcon.SetActive(true);
        }
        if (m_ActivityBtn.activeSelf)
        {
            m_ActivityBtn.SetActive(false);
        }
        if (m_TimeBtn.activeSelf)
        {
            m_TimeBtn.SetActive(false);
        }
    }

    public void OnLineBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        CG_RewardType msg = new CG_RewardType();
        msg.Type = (byte)2;
        // The server identifies the tier by the row Index set in InitItem.
        msg.nParam1 = Index;
        NetworkSystem.Instance.SendMessage (msg);
    }

    private void UpdateCommonGiftList(FB_OperationActivityGift vData)
    {
        // Earlier items are hidden into the pool, so rebuilding for new data reuses objects
        // instead of piling them up.
        NGUITools.HideChildren(m_CommonGrid, itemRoot01, 0);
        List<int> lstGiftID = FBTools.GetListInt(vData.GetGiftIDList, vData.GiftIDListLength);
        List<int> lstGiftNum = FBTools.GetListInt(vData.GetGiftNumList, vData.GiftNumListLength);
        // The job gift is chosen by MenPai/10 - 1. For example, MenPai 20 selects entry 1. A value
        // of -1 means no gift for that job.
        if (vData.GetGiftJobIDList (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1) != -1) {
            GameObject newItem = NGUITools.GetChild(m_CommonGrid.gameObject, itemRoot01, m_CommonGiftObj);
            newItem.SetActive(true);
            var gift = CheckAndAddComp <SignGiftItem>(newItem);
            if(parentScrollView != null)
            { gift.m_MaxScrollView = parentScrollView;}
            gift.InitItem_Common(vData.GetGiftJobIDList (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1), vData.GiftJobNum, true);
        }
        // IDs and counts are paired by index, and any ID of -1 is skipped.
        for (int i = 0; i < lstGiftID.Count; i++)
        {
            if (lstGiftID[i] != -1)
            {
                GameObject newItem = NGUITools.GetChild(m_CommonGrid.gameObject, itemRoot01, m_CommonGiftObj);
                newItem.SetActive(true);
                var gift = CheckAndAddComp <SignGiftItem>(newItem);
                if (parentScrollView != null)
                { gift.m_MaxScrollView = parentScrollView; }
                gift.InitItem_Common(lstGiftID[i], lstGiftNum[i], true);
            }
        }
        // The grid is repositioned once, after every active item has been added.
        m_CommonGrid.Reposition();
    }

    public bool IsDone()
    {
        return m_DoneIcon.activeSelf;
    }

    public bool IsCountDown()
    {
        return nTimeId > 0;
    }

    public void RemoveTime()
    {
        RemoveTimer(nTimeId);
    }

    public override void OnDestroy()
    {
        RemoveTimer(nTimeId);
    }
}
