/*
 * Drives a panel with six chosen items on the left, reward tiers on the right, a draw button and a
 * pop-up record list, all read from the player's JuBao data. On wake it binds widgets, asks the
 * server for state and records, subscribes to three events and fills the panel. Later,
 * Event_UpdateFuDaiPanel re-runs InitPanel, Event_UpdateJuBaoRedPoint re-runs UpdateRedPoint and
 * Event_UpdateJFuDaiReward re-runs InitRecordPanel. The draw button sends a draw request or starts
 * a purchase, depending on the flag SetDrawBtnState derives from Self128Count versus
 * SelfDrawCount.
 */
using Shark;
using System;
using System.Linq;
using UnityEngine;

public class JuBaoFuDaiLogic : ComponentBase
{
    private GameObject m_LeftItemList;
    private UIButton m_ChangeBtn;
    private UIButton m_DrawBtn;
    private UIScrollView m_RewardScroll;
    private UIGrid m_RewardGrid;
    private GameObject m_RewardItem;
    private GameObject m_DrawRedPoint;
    private UIButton m_PerRecordBtn;
    private GameObject m_RecordPanel;
    private UIButton m_RecordCloseBtn;
    private UIScrollView m_RecordScoll;
    private UIGrid m_RecordGrid;
    private GameObject m_RecordItem;
    private GameObject m_NoRecordTips;
    private UILabel m_DrawBtnLabel;
    private GameObject itemRoot01;
    private GameObject itemRoot02;
    /// <summary>
    /// Read through the global player data pool on every access, so each use sees the current
    /// values rather than a snapshot.
    /// </summary>
    private JuBaoData mJuBaoData { get { return GameManager.gameManager.PlayerDataPool.JubaoData; } }
    /// <summary>
    /// Slot count for the left list; the item display, the placeholders and the draw check all
    /// treat fewer selected items than this as not ready.
    /// </summary>
    private const int LEFTITEMCOUNT = 6;
    /// <summary>
    /// Show-type bit count for Activity items, passed to every UIItemCtrl.ChangeItem call in this
    /// panel.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// InitInspector must come first because OnEnable's handlers, InitPanel and UpdateRedPoint all
    /// use the bound widgets; OnEnable is called directly so the requests and registrations also
    /// happen on creation.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        OnEnable();
        InitPanel();
        UpdateRedPoint();
    }
    public override void OnEnable()
    {
        // Requests the current state and the record list from the server each time the panel is
        // enabled.
        GetBtnOnAllGlobal((int)EJuBaoFuDaiActionType.Ask);
        GetBtnOnAllGlobal((int)EJuBaoFuDaiActionType.AskReward);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJuBaoRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJFuDaiReward, InitRecordPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFuDaiPanel, InitPanel);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJuBaoRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJFuDaiReward, InitRecordPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFuDaiPanel, InitPanel);
    }
    public override void OnDestroy()
    {
        // Reuses OnDisable so the three handlers are unregistered on destroy as well.
        OnDisable();
    }
    /// <summary>
    /// The indices into m_lstGameObj and m_lstLabel must match the prefab's attribute list order; a
    /// reordered prefab binds the wrong widget or fails in GetComponent.
    /// </summary>
    void InitInspector()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.Activity);
        AttributeList root = GetAttrList();
        m_LeftItemList = root.m_lstGameObj[0];
        m_ChangeBtn = root.m_lstGameObj[1].GetComponent<UIButton>();
        m_DrawBtn = root.m_lstGameObj[2].GetComponent<UIButton>();
        m_RewardScroll = root.m_lstGameObj[3].GetComponent<UIScrollView>();
        m_RewardGrid = root.m_lstGameObj[4].GetComponent<UIGrid>();
        m_RewardItem = root.m_lstGameObj[5];
        m_PerRecordBtn = root.m_lstGameObj[6].GetComponent<UIButton>();
        m_RecordPanel = root.m_lstGameObj[7];
        m_RecordCloseBtn = root.m_lstGameObj[8].GetComponent<UIButton>();
        m_RecordScoll = root.m_lstGameObj[9].GetComponent<UIScrollView>();
        m_RecordGrid = root.m_lstGameObj[10].GetComponent<UIGrid>();
        m_RecordItem = root.m_lstGameObj[11];
        // Both objects are found by child name; the null-conditional yields null when the child is
        // absent.
        m_NoRecordTips = m_RecordPanel.transform.Find("NoRecord")?.gameObject;
        m_DrawRedPoint = m_DrawBtn.transform.Find("RedPoint")?.gameObject;
        m_DrawBtnLabel = root.m_lstLabel[0];
        m_ChangeBtn.onClick.Add(new EventDelegate(ChangeItemBtnOnClick));
        m_DrawBtn.onClick.Add(new EventDelegate(DrawBtnOnClick));
        m_PerRecordBtn.onClick.Add(new EventDelegate(ShowRecordBtnOnClick));
        m_RecordCloseBtn.onClick.Add(new EventDelegate(CloseRecordBtnOnClick));
        // The record panel starts hidden and is opened only by ShowRecordBtnOnClick.
        m_RecordPanel.gameObject.SetActive(false);
    }
    /// <summary>
    /// Also runs on every Event_UpdateFuDaiPanel, so each step must cope with repeated calls; the
    /// reward list reuses pooled children instead of creating new ones each time.
    /// </summary>
    void InitPanel()
    {
        InitLeftItem();
        InitRightReward();
        SetDrawBtnState();
    }
    void InitRightReward()
    {
        var rewardList = FB_SYHJuBaoFuDaiRewardProvider.Instance.ListData;
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        // Resets the grid's children against the itemRoot01 pool before one child is fetched per
        // reward row below.
        NGUITools.HideChildren(m_RewardGrid, itemRoot01, 0);
        for (int i = 0; i < rewardList.Count; i++)
        {
            var rewardObj = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_RewardItem);
            // CheckAndAddComp attaches the row component on first use; InitItem then fills it from
            // the config row.
            CheckAndAddComp<JuBanFuDaiRewardItem>(rewardObj).InitItem(rewardList[i]);
        }
        // Repositions once all rows are placed, then snaps the scroll view back to its start.
        m_RewardGrid.Reposition();
        m_RewardScroll.ResetPosition();
    }
    void InitLeftItem()
    {
        // SetEmpty first switches every slot between placeholder and item; with fewer than six
        // selected items the slots stay as placeholders and nothing more is drawn.
        SetEmpty();
        if (mJuBaoData.FuDaiItemList().Count < LEFTITEMCOUNT)
            return;
        var itemIdList = mJuBaoData.FuDaiItemList();
        // The i-th selected ID goes into the i-th child of m_LeftItemList, so that object needs at
        // least as many children as there are IDs, e.g. 6 IDs need 6 children.
        for (int i = 0; i < itemIdList.Count; i++)
        {
            var leftItemObj = m_LeftItemList.transform.GetChild(i)?.gameObject;
            var itemObj = CheckAndAddComp<UIItemCtrl>(leftItemObj.transform.Find("SquareItemSmall")?.gameObject);

            // A missing table row leaves that slot's icon as it was; the shown count is the row's
            // ItemRate, not an inventory count.
            var con = FB_SYHJuBaoFuDaiItemProvider.Instance.GetDataById(itemIdList[i]);
            if (!ReferenceEquals(con, null))
            {
                var item = new Games.Item.CItem();
                item.ItemId = con.ID;
                item.ItemCount = con.ItemRate;
                itemObj.ChangeItem(item, m_BitNum);
                itemObj.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
    }
    /// <summary>
    /// For every slot, shows "Empty" and hides "SquareItemSmall" when fewer than LEFTITEMCOUNT
    /// items are selected, and the reverse otherwise; e.g. 5 items leave all slots empty, 6 show
    /// all items.
    /// </summary>
    void SetEmpty()
    {
        var itemIdList = mJuBaoData.FuDaiItemList();
        for (int i = 0; i < m_LeftItemList.transform.childCount; i++)
        {
            var Empty = m_LeftItemList.transform.GetChild(i)?.transform.Find("Empty")?.gameObject;
            if (Empty != null)
            {
                Empty.gameObject.SetActive(mJuBaoData.FuDaiItemList().Count < LEFTITEMCOUNT);
            }
            Empty = m_LeftItemList.transform.GetChild(i)?.transform.Find("SquareItemSmall")?.gameObject;
            if (Empty != null)
            {
                Empty.gameObject.SetActive(mJuBaoData.FuDaiItemList().Count >= LEFTITEMCOUNT);
            }
        }
    }
    /// <summary>
    /// Refreshes the button label and flag too, so the red dot and the draw action agree; the dot
    /// shows when Self128Count exceeds SelfDrawCount, e.g. 3 against 2 shows it, 2 against 2 hides
    /// it.
    /// </summary>
    public void UpdateRedPoint()
    {
        SetDrawBtnState();
        m_DrawRedPoint.gameObject.SetActive(mJuBaoData.Self128Count > mJuBaoData.SelfDrawCount);
    }
    /// <summary>
    /// Written only by SetDrawBtnState and read by DrawBtnOnClick to choose between drawing and
    /// buying.
    /// </summary>
    bool bCanDraw = false;
    /// <summary>
    /// Uses the same comparison as the red dot: more Self128Count than SelfDrawCount means a draw
    /// is offered, otherwise a purchase; both labels come from the client string dictionary.
    /// </summary>
    void SetDrawBtnState()
    {
        if (mJuBaoData.Self128Count > mJuBaoData.SelfDrawCount)
        {
            bCanDraw = true;
            m_DrawBtnLabel.text = StrDictionary.GetClientDictionaryString(40000311);
        }
        else
        {
            bCanDraw = false;
            m_DrawBtnLabel.text = StrDictionary.GetClientDictionaryString(40000310);
        }
    }
    /// <summary>
    /// With an empty record list only the no-record hint is shown and the grid is left as it was;
    /// otherwise one label per record gets the user name and the item name.
    /// </summary>
    void InitRecordPanel()
    {
        var recordList = mJuBaoData.FuDaiRecordsList;
        m_NoRecordTips.gameObject.SetActive(recordList.Count <= 0);
        if (recordList.Count <= 0)
            return;
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }
        NGUITools.HideChildren(m_RecordGrid, itemRoot02, 0);
        for (int i = 0; i < recordList.Count; i++)
        {
            var recordObj = NGUITools.GetChild(m_RecordGrid.gameObject, itemRoot02, m_RecordItem);
            // A child taken from the pool may be inactive, so it is switched on before its label
            // is set.
            if (!recordObj.activeSelf)
                recordObj.gameObject.SetActive(true);
            if (recordObj)
            {
                UILabel m_LabelCom = recordObj.GetComponent<UILabel>();
                if (m_LabelCom != null)
                {
                    // GetItemName returns an empty string for IDs missing from the common item
                    // table, so such records show a blank item name.
                    m_LabelCom.text = StrDictionary.GetClientDictionaryString(40000312, recordList[i].UserName, GetItemName(recordList[i].ItemId));
                }
            }
        }
        m_RecordGrid.Reposition();
        m_RecordScoll.ResetPosition();
    }
    string GetItemName(int id)
    {
        var tab = FB_CommonItemProvider.Instance.GetDataById(id);
        if (tab != null)
            return tab.Name;
        else
            return string.Empty;
    }
    /// <summary>
    /// 买数据
    /// </summary>
    /// <param name="RMBID"></param>
    void BuyData(int RMBID)
    {
        var m_Player = GameManager.gameManager.PlayerDataPool;
        LoginData login = GameManager.gameManager.LoginInfo;
        var rmb = FB_RMBProvider.Instance.GetDataById(RMBID);
        if (!ReferenceEquals(rmb, null))
        {
            // Shop-backed products buy a quantity of 1; others pass Price / 10 with integer
            // division, e.g. 600 gives 60 and 65 gives 6.
            int amount = (rmb.ShopId > 0) ? 1 : (rmb.Price / 10);
            Utils.Pay(rmb.Name, rmb.ID, 1, rmb.Price, rmb.Name, m_Player.Money.GetMoney_YuanBao(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(), m_Player.MainPlayerBaseAttr.Level,
                      m_Player.MainPlayerBaseAttr.RoleName, login.AccData.m_nServerId.ToString(), login.AccData.m_strServerName, "Vip" + m_Player.VipLvl, rmb.PlatformProductId, rmb.ShopId, amount.ToString());
        }
    }

    /// <summary>
    /// Builds a lottery request with the given action and the lottery ActivityId from the server
    /// config, then sends it; the same message type carries Draw and DrawReward elsewhere.
    /// </summary>
    void GetBtnOnAllGlobal(int actionIndex)
    {
        var mPackage = new CG_JuBaoFuDaiLottery_Ask();
        mPackage.Action = actionIndex;
        mPackage.ActivityId = GameManager.gameManager.ServerCfg.JuBaoFuDaiLottery.ActivityId;
        NetWorkHelper.Instance.SendMessage(mPackage);
    }
    void ChangeItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EClientSE.Button);
        // Stores the JuBao UI id with the FuDai tab in the UI cache before opening the exchange
        // shop.
        UIManager.AddCacheUIInfoToUI((int)EResId.UI_JuBao, (int)JuBaoMainUILogic.TabType.FuDai);
        UIManager.ShowUI((int)EResId.UI_ExchangeShop);
    }
    void DrawBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EClientSE.Button);
        // Drawing needs all six items chosen; otherwise a tip is shown and nothing is sent.
        if (mJuBaoData.FuDaiItemList().Count < LEFTITEMCOUNT)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60000007));
            return;
        }

        // With no draw available, the click buys the product whose RMB ID is the Param of the
        // JuBaoFuDai client config row; a missing row does nothing.
        if (!bCanDraw)
        {
            var tab = FB_ClientConfigProvider.Instance.GetDataById(EClientConfigParam.JuBaoFuDai);
            if (tab != null)
            {
                BuyData(tab.Param);
            }
        }
        else
        {
            var mPackage = new CG_JuBaoFuDaiLottery_Ask();
            mPackage.Action = (int)EJuBaoFuDaiActionType.Draw;
            mPackage.ActivityId = GameManager.gameManager.ServerCfg.JuBaoFuDaiLottery.ActivityId;
            NetWorkHelper.Instance.SendMessage(mPackage);
        }
    }
    void ShowRecordBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EClientSE.Button);
        // Opens the panel at once and requests fresh records; InitRecordPanel fills it when
        // Event_UpdateJFuDaiReward fires.
        m_RecordPanel.gameObject.SetActive(true);
        GetBtnOnAllGlobal((int)EJuBaoFuDaiActionType.AskReward);
    }
    void CloseRecordBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EClientSE.Button);
        m_RecordPanel.gameObject.SetActive(false);
    }

}
