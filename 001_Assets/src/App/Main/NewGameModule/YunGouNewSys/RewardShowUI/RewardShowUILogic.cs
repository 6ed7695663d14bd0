/*
 * Shows the three prize tiers of the current round, each with its price label and its reward item
 * for the player's job. InitPanel runs from Awake, on every enable and when
 * Event_YunGouResetRewardShowPanel fires, and changes nothing if no config row matches the day.
 * The row id is derived from the number of days since the configured start date.
 */
using System;
using Shark;
using Games.Item;

public class RewardShowUILogic : ComponentBase
{
    private UIItemCtrl m_FirstGiftCtrl;
    private UIItemCtrl m_SecGiftCtrl;
    private UIItemCtrl m_ThirdGiftCtrl;

    private UILabel m_rewardShowSpecPrice;
    private UILabel m_rewardShowFirstPrice;
    private UILabel m_rewardShowSecPrice;

    /// <summary>
    /// Computed before InitInspector and InitPanel so that the first fill already passes it to
    /// ChangeItem.
    /// </summary>
    private int m_BitNum; 

    /// <summary>
    /// gameObjList entries 0 to 2 must be the special, first and second tier item slots, and the
    /// labels must follow the same order.
    /// </summary>
    void InitInspector()
    {
        var attrList = GetAttrList();
        var gameObjList = attrList.m_lstGameObj;
        m_FirstGiftCtrl = this.CheckAndAddComp<UIItemCtrl>(gameObjList[0]);
        m_SecGiftCtrl = this.CheckAndAddComp<UIItemCtrl>(gameObjList[1]);
        m_ThirdGiftCtrl = this.CheckAndAddComp<UIItemCtrl>(gameObjList[2]);

        var labelList = attrList.m_lstLabel;
        m_rewardShowSpecPrice = labelList[0];
        m_rewardShowFirstPrice = labelList[1];
        m_rewardShowSecPrice = labelList[2];
    }

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6703);
        InitInspector();
        HandlerOnEnable();
        InitPanel();
    }

    void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_YunGouResetRewardShowPanel, InitPanel);
    }

    public override void OnEnable()
    {
        InitPanel();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_YunGouResetRewardShowPanel, InitPanel);
    }

    void InitPanel()
    {
        FB_YunGou temp = GetBaoDiYunGouGift();
        if (temp != null)
        {
            m_rewardShowSpecPrice.text = temp.Price;
            m_rewardShowFirstPrice.text = temp.FirstPrice;
            m_rewardShowSecPrice.text = temp.SecPrice;

            // Job id to list index: ChangeJobId 30 gives 30 / 10 - 1 = 2.
            var jobIndex = GameManager.gameManager.PlayerDataPool.ChangeJobId / 10 - 1;
            var rewardItemID = temp.GetRewardByJobList(jobIndex);
            var rewardItemID1 = temp.GetFirstRewardByJobList(jobIndex);
            var rewardItemID2 = temp.GetSecRewardByJobList(jobIndex);

            var itemData = new CItem();
            itemData.ItemId = rewardItemID;
            m_FirstGiftCtrl.ChangeItem(itemData, m_BitNum);
            m_FirstGiftCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            var itemData1 = new CItem();
            itemData1.ItemId = rewardItemID1;
            m_SecGiftCtrl.ChangeItem(itemData1, m_BitNum);
            m_SecGiftCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            var itemData2 = new CItem();
            itemData2.ItemId = rewardItemID2;
            m_ThirdGiftCtrl.ChangeItem(itemData2, m_BitNum);
            m_ThirdGiftCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
    }

    /// <summary>
    /// Uses the same day count as LastYunGouGiftUILogic but always adds one, with no period check:
    /// start on the 3rd, today the 5th and type 100 give 2 + 1 + 100 = 103.
    /// </summary>
    FB_YunGou GetBaoDiYunGouGift()
    {
        ServerConfig ServerCfg = GameManager.gameManager.ServerCfg;
        System.DateTime curDataTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000L);

        System.DateTime curDay = new System.DateTime(curDataTime.Year, curDataTime.Month, curDataTime.Day);
        System.DateTime serverStartDay = new System.DateTime(ServerCfg.YunGouStartTime.Year, ServerCfg.YunGouStartTime.Month, ServerCfg.YunGouStartTime.Day);

        System.TimeSpan ts1 = new System.TimeSpan(serverStartDay.Ticks);
        System.TimeSpan ts2 = new System.TimeSpan(curDay.Ticks);
        System.TimeSpan ts3 = ts2.Subtract(ts1).Duration();
        int bEven = ts3.Days + 1;
        if (ServerCfg.YunGouType >= 0)
        {
            bEven = ServerCfg.YunGouType + bEven;
        }
        return FB_YunGouProvider.Instance.GetDataById(bEven);
    }
}
