/*
 * Drives one row of an operation-activity gift list. InitItem sets the row's labels, progress bar
 * and button/background pairs according to the gift's Type, binds the matching claim handler, then
 * fills a grid with reward icons. Each claim handler checks the requirement locally where it can,
 * then sends a CG_RewardType request carrying an activity code and Index. For online-time gifts,
 * StartCountDown compares elapsed time with Param plus the total passed to InitItem; if that total
 * is not yet reached, it starts a timer whose CountDown callback counts m_FixedTime down and
 * unlocks the button at zero. SetDone and SetDoneBtnTrue move the row between the claimed and
 * claimable states, and IsDone reports which one it is in.
 */
using Shark;
using Games.Item;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using hotfix.FB;

public class CommonGiftItem : ComponentBase
{
    private UILabel m_Limit;
    private GameObject IsCompleteSprite;
    private GameObject NoCompleteSprite;
    private UIScrollView m_CommonScrollView;
    private UIGrid m_CommonGrid;
    private GameObject m_CommonGiftObj;
    private GameObject m_DoneIcon;
    private GameObject itemRoot01;

    //当前领取的index
    public int Index { get; set; }

    private GameObject m_TimeBtn;
    private UILabel m_TimeLabel;
    private GameObject m_MoneyTitle;
    private UILabel m_MoneyLaebl;
    private UILabel m_BarLabel;
    private UIProgressBar m_CountBar;

    private GameObject m_ActivityBtn;
    private GameObject m_NoActivityBtn;
    private GameObject m_ActivityBG;
    private GameObject m_NoActivityBG;

    private UILabel m_OnLineTime;
    private GameObject m_OnLineBg;
    private UILabel m_AllTime;
    private int m_CommonId;

    /// <summary>
    /// Numbering starts at -1, so Type_SevenDay is 0, Type_LevelUp 1, Type_OnLine 2, Type_PayGift 6
    /// and Type_ConsumeGift 7. These values are compared with vData.Type through int casts. Types
    /// with no case in InitItem get only the reward grid.
    /// </summary>
    private enum ESignType
    {
        Type_DailySign = -1,
        Type_SevenDay,
        Type_LevelUp,
        Type_OnLine,
        Type_Lottery,
        Type_FirstPuch,
        Type_Festival,
        Type_PayGift,
        Type_ConsumeGift,
    }

    /// <summary>
    /// Remaining countdown for online gifts. It is set in StartCountDown, shown as mm:ss and
    /// reduced by one on each CountDown call.
    /// </summary>
    long m_FixedTime = 0;

    public override void Awake()
    {
        IsCompleteSprite = transform.Find("IsComplete").gameObject;
        NoCompleteSprite = transform.Find("IsNoComplete").gameObject;
        m_DoneIcon = transform.Find("Done").gameObject;
        m_TimeBtn = transform.Find("Time").gameObject;
        m_MoneyTitle = transform.Find("Money").gameObject;
        m_ActivityBtn = transform.Find("ActivityBtn").gameObject;
        m_NoActivityBtn = transform.Find("NoActivityBtn").gameObject;
        m_ActivityBG = transform.Find("ActivityBG").gameObject;
        m_NoActivityBG = transform.Find("NoActivityBG").gameObject;
        m_OnLineBg = transform.Find("OnLineBg").gameObject;

        AttributeList attr = GetAttrList();
        m_Limit = attr.m_lstLabel[0];
        m_CommonScrollView = attr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_CommonGrid = attr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_CommonGiftObj = attr.m_lstGameObj[2];
        m_TimeLabel = attr.m_lstLabel[1];
        m_MoneyLaebl = attr.m_lstLabel[2];
        m_BarLabel = attr.m_lstLabel[3];
        m_CountBar = attr.m_lstGameObj[3].GetComponent<UIProgressBar>();

        m_OnLineTime = attr.m_lstLabel[4];
        m_AllTime = attr.m_lstLabel[5];
        // The node is created only when the field is empty. UpdateCommonGiftList passes it to
        // NGUITools.HideChildren and GetChild together with the grid.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    //当前领取的Data
    public FB_OperationActivityGift m_Data;

    int nOnlineAllTime;

    /// <summary>
    /// AllTime is kept for StartCountDown. In branches with no else, such as LevelUp once the level
    /// is reached or Pay/Consume at a rate of 1 or more, nothing is toggled, so the buttons keep
    /// whatever state they already had.
    /// </summary>
    public void InitItem(FB_OperationActivityGift vData, int nIndex, int AllTime)
    {
        nOnlineAllTime = AllTime;
        Index = nIndex;
        m_Data = vData;
        switch (vData.Type)
        {
            //七日签到礼包
            case (int)ESignType.Type_SevenDay:
                m_Limit.text = StrDictionary.GetClientDictionaryString(1662460, vData.Param);
                // The seven-day row always starts on the inactive button. Its handler is bound to
                // m_ActivityBtn, which is hidden here, so the handler becomes reachable only after
                // SetDoneBtnTrue shows that button.
                m_NoActivityBtn.SetActive(true);
                m_NoActivityBG.SetActive(true);
                IsCompleteSprite.SetActive(true);
                NoCompleteSprite.SetActive(false);
                m_ActivityBG.SetActive(false);
                m_ActivityBtn.SetActive(false);
                UIEventListener.Get(m_ActivityBtn).onClick = SevenDayBtnOnClcik;
                break;
            case (int)ESignType.Type_LevelUp:
                m_Limit.text = vData.Param + Utils.Ji;
                // LevelUpBtnOnClick looks up the gift table with this id and checks the level
                // against that row's Param, not m_Data. For example, Index 3 gives id 103.
                m_CommonId = 100 + Index;
                UIEventListener.Get(m_ActivityBtn).onClick = LevelUpBtnOnClick;
                int playerLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                if (vData.Param > playerLevel)
                {
                    m_NoActivityBtn.SetActive(true);
                    m_NoActivityBG.SetActive(true);

                    IsCompleteSprite.SetActive(true);
                    NoCompleteSprite.SetActive(false);
                    m_ActivityBG.SetActive(false);
                    m_ActivityBtn.SetActive(false);
                }
                break;
            case (int)ESignType.Type_OnLine:
                m_Limit.gameObject.SetActive(false);
                m_OnLineTime.gameObject.SetActive(true);
                m_AllTime.gameObject.SetActive(true);
                m_OnLineBg.SetActive(true);
                m_Limit.text = StrDictionary.GetClientDictionaryString(2003253, Index + 1);
                // Integer division, so a Param of 1800 gives 30 and a Param of 90 gives 1.
                int nTime = m_Data.Param / 60;
                m_AllTime.text = StrDictionary.GetClientDictionaryString(2003254, nTime);
                // Both buttons are hidden here. StartCountDown later decides whether the countdown
                // or the claim button appears.
                m_NoActivityBtn.SetActive(false);
                m_NoActivityBG.SetActive(true);
                IsCompleteSprite.SetActive(true);
                NoCompleteSprite.SetActive(false);
                m_ActivityBG.SetActive(false);
                m_ActivityBtn.SetActive(false);
                UIEventListener.Get(m_ActivityBtn).onClick = OnLineBtnOnClick;
                break;
            //显示充值礼包
            case (int)ESignType.Type_PayGift:
                IsCompleteSprite.SetActive(false);
                NoCompleteSprite.SetActive(false);
                m_Limit.gameObject.SetActive(false);
                m_MoneyTitle.SetActive(true);
                m_MoneyLaebl.text = StrDictionary.GetClientDictionaryString(2003255, vData.Param);
                int payNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_TotalPayCount);
                // Float division does not throw. For example, 30 paid against a Param of 100 gives
                // 0.3, and 150 against 100 gives 1.5, which keeps the claim state.
                float nPayRate = (float)payNum / vData.Param;
                // The builder comes from a shared pool, so the string must be taken with ToString
                // before Recycle hands the builder back.
                StringBuilder SB = MyStrBuilder.Get();
                SB.Append(payNum);
                SB.Append("/");
                SB.Append(vData.Param);
                string result = SB.ToString();
                MyStrBuilder.Recycle(SB);
                m_BarLabel.text = result;
                // Only an exact 0 hides the bar's first child. Any positive progress keeps it
                // visible.
                if (nPayRate == 0)
                {
                    m_CountBar.transform.GetChild(0).gameObject.SetActive(false);
                }
                m_CountBar.value = nPayRate;
                UIEventListener.Get(m_ActivityBtn).onClick = PayGiftBtnOnClick;
                // A rate below 1 means the target is not met, so the inactive button and
                // background are shown.
                if (nPayRate < 1)
                {
                    m_NoActivityBtn.SetActive(true);
                    m_NoActivityBG.SetActive(true);
                    m_ActivityBG.SetActive(false);
                    m_ActivityBtn.SetActive(false);
                }
                break;
            //消耗礼包1
            case (int)ESignType.Type_ConsumeGift:
                IsCompleteSprite.SetActive(false);
                NoCompleteSprite.SetActive(false);
                m_Limit.gameObject.SetActive(false);
                m_MoneyTitle.SetActive(true);
                m_MoneyLaebl.text = StrDictionary.GetClientDictionaryString(2003256, vData.Param);
                int costNum1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_CostMoney);
                // Same progress logic as the pay gift, but driven by the money-spent mission
                // counter.
                float nCostRate1 = (float)costNum1 / vData.Param;
                StringBuilder SB1 = MyStrBuilder.Get();
                SB1.Append(costNum1);
                SB1.Append("/");
                SB1.Append(vData.Param);
                string result1 = SB1.ToString();
                MyStrBuilder.Recycle(SB1);
                m_BarLabel.text = result1;
                if (nCostRate1 == 0)
                {
                    m_CountBar.transform.GetChild(0).gameObject.SetActive(false);
                }
                m_CountBar.value = nCostRate1;
                UIEventListener.Get(m_ActivityBtn).onClick = ConsumeGiftBtnOnClick;
                if (nCostRate1 < 1)
                {
                    m_NoActivityBtn.SetActive(true);
                    m_NoActivityBG.SetActive(true);
                    m_ActivityBG.SetActive(false);
                    m_ActivityBtn.SetActive(false);
                }
                break;
        }

        // Runs for every Type, including those with no case above.
        UpdateCommonGiftList(vData);
    }

    int nTimeId = -1;

    public void StartCountDown()
    {
        // Elapsed value: server time divided by 1000, minus CreateTime divided by 10000000, minus
        // the stored online-time mission value. It is compared against the gift's Param plus the
        // accumulated AllTime.
        int nTime = (int)(ServerTimeHelper.CurServerTime / 1000 - GameManager.gameManager.PlayerDataPool.CreateTime / 10000000 - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_OnLineTime));
        if (nTime < m_Data.Param + nOnlineAllTime)
        {
            // The timer starts only when the time button is not already showing, so repeated calls
            // during a countdown do not add a second timer. For example, with Param 600, AllTime
            // 1200 and nTime 1500, m_FixedTime becomes 300.
            if (m_TimeBtn.activeSelf == false)
            {
                m_FixedTime = m_Data.Param + nOnlineAllTime - nTime;
                m_NoActivityBtn.SetActive(false);
                m_NoActivityBG.SetActive(false);
                IsCompleteSprite.SetActive(false);
                NoCompleteSprite.SetActive(true);
                m_ActivityBG.SetActive(true);
                m_ActivityBtn.SetActive(false);
                m_TimeBtn.SetActive(true);
                nTimeId = CreateAndAddTimer(0.0f, 1, -1, false, CountDown);
            }
        }
        else
        {
            m_NoActivityBtn.SetActive(false);
            m_NoActivityBG.SetActive(false);
            IsCompleteSprite.SetActive(false);
            NoCompleteSprite.SetActive(true);
            m_ActivityBG.SetActive(true);
            m_ActivityBtn.SetActive(true);
        }
    }

    void CountDown(object obj)
    {
        // When the count reaches zero, the row unlocks, its timer is removed and both red-point
        // events fire. The formatting below still runs, so the label shows 00:00.
        if (m_FixedTime == 0)
        {
            m_NoActivityBtn.SetActive(false);
            m_NoActivityBG.SetActive(false);
            IsCompleteSprite.SetActive(false);
            NoCompleteSprite.SetActive(true);
            m_ActivityBG.SetActive(true);
            m_ActivityBtn.SetActive(true);
            m_TimeBtn.SetActive(false);
            CheckAndRemoveTimer(nTimeId);
            m_FixedTime = 0;
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateOperationActivityRedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        }

        string str = "";
        // Minutes and seconds are each zero-padded to two digits. For example, 125 gives "02:05",
        // 600 gives "10:00", and 6000 gives "100:00".
        if (m_FixedTime / 60 > 0)
        {
            if (m_FixedTime / 60 < 10)
            {
                str += "0";
            }
            str += m_FixedTime / 60 + ":";
        }
        else
        {
            str += "00:";
        }

        if (m_FixedTime % 60 > 0)
        {
            if (m_FixedTime % 60 < 10)
            {
                str += "0";
            }
            str += m_FixedTime % 60;
        }
        else
        {
            str += "00";
        }

        m_TimeLabel.text = str;
        // The decrement comes after display, so each call shows the value before it is reduced.
        m_FixedTime--;
    }

    public void SetDone(bool bFlage ,bool IsUpdateCompleteSprite = false)
    {
        // The Done icon is only ever switched on here. Once it is active, bFlage is ignored.
        if (m_DoneIcon.activeSelf == false)
        {
            m_DoneIcon.SetActive(bFlage);
        }
        if (m_DoneIcon.activeSelf == true)
        {
            m_NoActivityBtn.SetActive(false);
            m_NoActivityBG.SetActive(false);
            m_ActivityBtn.SetActive(false);
            m_ActivityBG.SetActive(true);
            // Pay and consume rows hide both completion sprites, so they stay hidden. Other rows
            // switch to NoCompleteSprite.
            if (IsCompleteSprite.activeSelf == true || NoCompleteSprite.activeSelf == true)
            {
                IsCompleteSprite.SetActive(false);
                NoCompleteSprite.SetActive(true);
            }

        }
    }

    /// <summary>
    /// 重置活动按钮的状态等事件
    /// </summary>
    public void SetDoneBtnTrue()
    {
        // Reverse of SetDone: shows the claim button and active background, and clears the Done
        // icon.
        m_NoActivityBtn.SetActive(false);
        m_NoActivityBG.SetActive(false);
        IsCompleteSprite.SetActive(false);
        NoCompleteSprite.SetActive(true);
        m_ActivityBG.SetActive(true);
        m_ActivityBtn.SetActive(true);
        if (m_DoneIcon.activeSelf == true)
        {
            m_DoneIcon.SetActive(false);
        }
    }

    void OnLineBtnOnClick(GameObject vObj)
    {
        // Activity code 2 marks an online gift. The row's Index tells the server which step to
        // claim.
        CG_RewardType peocket = new CG_RewardType();
        peocket.Type = 2;
        peocket.nParam1 = Index;
        NetworkSystem.Instance.SendMessage(peocket);
    }

    void PayGiftBtnOnClick(GameObject vObj)
    {
        // The counter is read again at click time, so a stale display cannot send an unmet claim.
        // A shortfall shows tip 8705 and sends nothing.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_TotalPayCount) < m_Data.Param)
        {
            MessageTipManager.ShowTips(8705);
            return;
        }

        CG_RewardType peocket = new CG_RewardType();
        // Activity code 8 marks a pay gift.
        peocket.Type = 8;
        peocket.nParam1 = Index;
        NetworkSystem.Instance.SendMessage(peocket);
    }

    void ConsumeGiftBtnOnClick(GameObject vObj)
    {
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_CostMoney) < m_Data.Param)
        {
            MessageTipManager.ShowTips(8705);
            return;
        }

        CG_RewardType peocket = new CG_RewardType();
        // Activity code 9 marks a consume gift, checked against the money-spent counter.
        peocket.Type = 9;
        peocket.nParam1 = Index;
        NetworkSystem.Instance.SendMessage(peocket);
    }

    void SevenDayBtnOnClcik(GameObject vObj)
    {
        CG_RewardType peocket = new CG_RewardType();
        peocket.Type = 5;           //7日签到5
        peocket.nParam1 = Index;
        NetworkSystem.Instance.SendMessage(peocket);
    }

    void LevelUpBtnOnClick(GameObject vObj)
    {
        // Returns silently if the table has no row for m_CommonId. If the level is too low, tip
        // 8703 is shown and nothing is sent.
        FB_OperationActivityGift Data = FB_OperationActivityGiftProvider.Instance.GetDataById(m_CommonId);
        if(Data == null)
        {
            return;
        }
        int playerLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        if (playerLevel >= Data.Param)        
        {
            CG_RewardType peocket = new CG_RewardType();
            peocket.Type = 3;           //升级礼包3
            peocket.nParam1 = Index;
            NetworkSystem.Instance.SendMessage(peocket);
        }
        else
        {
            MessageTipManager.ShowTips(8703);
        }
    }
    
    //刷新当前活动的列表
    void UpdateCommonGiftList(FB_OperationActivityGift vData)
    {
        // Earlier icons are hidden first, then GetChild supplies nodes built from the
        // m_CommonGiftObj template, so re-initialising does not pile up icons.
        NGUITools.HideChildren(m_CommonGrid, itemRoot01);

        // 绑定属相物品展示      
        List<int> ItemsID = FBTools.GetListInt(vData.GetGiftIDList, vData.GiftIDListLength);
        List<int> ItemsNum = FBTools.GetListInt(vData.GetGiftNumList, vData.GiftNumListLength);

        // The job reward index is MenPai / 10 - 1, so a MenPai of 20 reads entry 1. A value of -1
        // means no job reward, and when present it is placed first.
        if (vData.GetGiftJobIDList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1) != -1)
        {
            GameObject Popet1 = NGUITools.GetChild(m_CommonGrid.gameObject, itemRoot01, m_CommonGiftObj);
            SignGiftItem Item1 = CheckAndAddComp<SignGiftItem>(Popet1);
            Item1.InitItem_Common(vData.GetGiftJobIDList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1), vData.GiftJobNum);
            UIEventListener.Get(Popet1).onClick = CommonGiftBtnOnClick;
        }
        // ItemsNum is read at the same index as ItemsID, so it needs at least as many entries. Ids
        // of -1 are skipped.
        for (int i = 0; i < ItemsID.Count; i++)
        {
            if (ItemsID[i] != -1)
            {
                GameObject Popet = NGUITools.GetChild(m_CommonGrid.gameObject, itemRoot01, m_CommonGiftObj);
                SignGiftItem Item = CheckAndAddComp<SignGiftItem>(Popet);
                Item.InitItem_Common(ItemsID[i], ItemsNum[i]);
                UIEventListener.Get(Popet).onClick = CommonGiftBtnOnClick;
            }
        }

        // Lays out the icons that are now active after all children are placed.
        m_CommonGrid.Reposition();
    }

    void CommonGiftBtnOnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SignGiftItem ItemGo = CheckAndAddComp<SignGiftItem>(vObj);
        CItem data = new CItem();
        data.ItemId = ItemGo.ItemId;
        data.ItemGuid = -1;

        // Converts the icon position into the first UIRoot's local space. It then shifts left by
        // half the widget width and up by half its height, using integer halves.
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint((ItemGo.MySelf.transform.position));
        pos.x -= ItemGo.MySelf.GetComponent<UIWidget>().width / 2;
        pos.y += ItemGo.MySelf.GetComponent<UIWidget>().height / 2;
        
    }

    public bool IsDone()
    {
        return m_DoneIcon.activeSelf;
    }
}
