/*
 * Runs the relic shop panel. It builds one TaiGuYiBaoItem row per entry in the player's shared
 * relic list, placing entries with stock, ordered by quality, ahead of sold-out ones, and it
 * tracks the activity's overall end time. Awake binds widgets, registers three events and builds
 * the list at once. Item updates, an item running out of time and a reset notice each rebuild the
 * rows through InitPanel. Closing may ask for confirmation while unsold, unexpired stock remains.
 * The reset button sends a refresh request unless the refresh state is 1 or a free item is still
 * buyable.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class TaiGuYiBaoUILogic : ComponentBase
{
    /// <summary>
    /// Reads and writes PlayerDataPool.TaiGuRelicData directly, so removals made through it change
    /// the list held by the player data pool.
    /// </summary>
    private List<RelicShopData> m_relicShopDataList
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.TaiGuRelicData;
        }
        set
        {
            GameManager.gameManager.PlayerDataPool.TaiGuRelicData = value;
        }
    }

    private void GetAttr()
    {
        AttributeList attrList = this.GetAttrList();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        this.m_goldItemExPrefab = lstGameObj[0];
        this.m_moneyRoot = lstGameObj[1];
        this.m_grid = lstGameObj[2].GetComponent<UIGrid>();
        this.m_taiGuYiBaoItemPrefab = lstGameObj[3];
        GameObject onwerNode = lstGameObj[4];
        // The title is initialised with UI id 507, the same id that ClickCloseBtn closes.
        this.CheckAndAddComp<UICommonTitle>(onwerNode, true, null).Init(507, false, true, MONEYTYPE.MONEYTYPE_BOUND, MONEYTYPE.MONEYTYPE_BOUND_TICKET, MONEYTYPE.MONEYTYPE_YUANBAO, MONEYTYPE.MONEYTYPE_INVALID);
        this.m_scrollView = lstGameObj[5].GetComponent<UIScrollView>();
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickCloseBtn)));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickResetBtn)));
        // The extra node is created only once, and it is passed with the grid to
        // NGUITools.HideChildren and GetChild.
        if (this.itemRoot01 == null)
        {
            this.itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
        }
    }

    /// <summary>
    /// Widgets must be bound before Start builds rows into m_grid. The OneThousand timer then
    /// drives Update.
    /// </summary>
    public override void Awake()
    {
        this.GetAttr();
        this.HandlerOnEnable();
        this.Start();
        base.CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    private void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent<RelicShopData>(EEventType.Event_UpdateTargetTaiGuYiBaoItem, new Action<RelicShopData>(this.UpdateTargetItemInfo));
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnTaiGuYiBaoItemMissTime, new Action<int>(this.OnTargetItemMissTime));
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshTaiGuRelicPanel, new Action(this.UpdatePanelAfterReset));
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent<RelicShopData>(EEventType.Event_UpdateTargetTaiGuYiBaoItem, new Action<RelicShopData>(this.UpdateTargetItemInfo));
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnTaiGuYiBaoItemMissTime, new Action<int>(this.OnTargetItemMissTime));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshTaiGuRelicPanel, new Action(this.UpdatePanelAfterReset));
    }

    private void Start()
    {
        this.InitData();
        this.InitPanel();
    }

    /// <summary>
    /// Only sets m_isTimeOut once the activity end passes; no label changes here. The check runs
    /// when the seconds component changes.
    /// </summary>
    public override void Update()
    {
        if (this.m_isTimeOut)
        {
            return;
        }
        TimeSpan timeSpan = this.m_endTime - new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        if (this.m_lastSecond != timeSpan.Seconds)
        {
            // Every component must be zero or negative, so less than a second left already counts
            // as over.
            if (timeSpan.Days <= 0 && timeSpan.Hours <= 0 && timeSpan.Minutes <= 0 && timeSpan.Seconds <= 0)
            {
                this.m_isTimeOut = true;
            }
            this.m_lastSecond = timeSpan.Seconds;
        }
    }

    private void InitData()
    {
        // TaiGuRelicEndTime is read as milliseconds, and the factor 10000 turns it into DateTime
        // ticks.
        this.m_endTime = new DateTime(GameManager.gameManager.PlayerDataPool.TaiGuRelicEndTime * 10000L);
    }

    private void InitPanel()
    {
        // An empty shared list only hides all rows.
        if (this.m_relicShopDataList.Count > 0)
        {
            this.m_canBuyItemList.Clear();
            this.m_sellOutItemList.Clear();
            for (int i = 0; i < this.m_relicShopDataList.Count; i++)
            {
                RelicShopData relicShopData = this.m_relicShopDataList[i];
                DateTime dateTime = new DateTime(relicShopData.ItemValidTime * 10000L);
                DateTime dateTime2 = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
                // Entries whose valid time is already past are skipped, and entries without a
                // table row are dropped. The rest are split by remaining stock, e.g. limit 3 with
                // 3 bought goes to the sold-out list.
                if (!(dateTime < dateTime2))
                {
                    FB_TaiGuRelicShopItem shopItem = FB_TaiGuRelicShopItemProvider.Instance.GetDataById(relicShopData.TabId);
                    if (shopItem != null)
                    {
                        if (shopItem.LimitBuyNum - relicShopData.BuyCount > 0)
                        {
                            this.m_canBuyItemList.Add(relicShopData);
                        }
                        else
                        {
                            this.m_sellOutItemList.Add(relicShopData);
                        }
                    }
                }
            }
            if (this.m_canBuyItemList != null && this.m_canBuyItemList.Count != 0)
            {
                // Ascending quality puts quality 0 before 3. Sold-out entries are not sorted and
                // keep the shared list's order.
                this.m_canBuyItemList.Sort((RelicShopData x, RelicShopData y) => this.CanBuyItemCompare(x, y));
            }
            // All rows are hidden first. Then one row is fetched for each kept entry, buyable
            // entries first and sold-out ones after.
            NGUITools.HideChildren(this.m_grid, this.itemRoot01, 0);
            for (int j = 0; j < this.m_canBuyItemList.Count; j++)
            {
                GameObject child = NGUITools.GetChild(this.m_grid.gameObject, this.itemRoot01, this.m_taiGuYiBaoItemPrefab);
                // Each row stays inactive while its Init runs and is switched on by the activation
                // pass below.
                child.SetActive(false);
                TaiGuYiBaoItem itemLogic = this.CheckAndAddComp<TaiGuYiBaoItem>(child, true, null);
                itemLogic.Init(this.m_canBuyItemList[j]);
            }
            for (int k = 0; k < this.m_sellOutItemList.Count; k++)
            {
                GameObject child = NGUITools.GetChild(this.m_grid.gameObject, this.itemRoot01, this.m_taiGuYiBaoItemPrefab);
                child.SetActive(false);
                TaiGuYiBaoItem itemLogic = this.CheckAndAddComp<TaiGuYiBaoItem>(child, true, null);
                itemLogic.Init(this.m_sellOutItemList[k]);
            }
            // Rows whose index is below the shared list's count are activated and the rest
            // deactivated; that count includes entries skipped above.
            for (int l = 0; l < this.m_grid.transform.childCount; l++)
            {
                if (l >= this.m_relicShopDataList.Count)
                {
                    this.m_grid.GetChild(l).gameObject.SetActive(false);
                }
                else
                {
                    this.m_grid.GetChild(l).gameObject.SetActive(true);
                }
            }
            // Reposition lays out the active rows, and ResetPosition returns the scroll view to
            // its start.
            this.m_grid.Reposition();
            this.m_scrollView.ResetPosition();
        }
        else
        {
            NGUITools.HideChildren(this.m_grid, this.itemRoot01, 0);
        }
    }

    /// <summary>
    /// Only entries that passed InitPanel's table-row check are sorted, so both lookups find a row.
    /// A negative result places x before y.
    /// </summary>
    public int CanBuyItemCompare(RelicShopData x, RelicShopData y)
    {
        return FB_TaiGuRelicShopItemProvider.Instance.GetDataById(x.TabId).Quality - FB_TaiGuRelicShopItemProvider.Instance.GetDataById(y.TabId).Quality;
    }

    private void UpdateTargetItemInfo(RelicShopData relicShopData)
    {
        this.InitPanel();
        // When nothing buyable remains and the refresh state is 0, a reset is requested
        // automatically, the same request OnClickResetBtn sends.
        if (this.m_canBuyItemList.Count == 0 && GameManager.gameManager.PlayerDataPool.TaiGuRelicRefreshState == 0)
        {
            this.ResetShopDataAsk();
        }
    }

    private void OnTargetItemMissTime(int tabId)
    {
        // Removes entries matching the expired TabId from the shared list, then rebuilds the rows.
        for (int i = 0; i < this.m_relicShopDataList.Count; i++)
        {
            if (this.m_relicShopDataList[i].TabId == tabId)
            {
                this.m_relicShopDataList.Remove(this.m_relicShopDataList[i]);
            }
        }
        this.InitPanel();
    }

    private void UpdatePanelAfterReset()
    {
        this.InitPanel();
    }

    public void OnClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        // The confirmation shows only while the GameManager flag is false and some unexpired entry
        // still has stock. The box's cancel callback is ClickCloseBtn; otherwise the panel closes
        // directly with a null argument.
        if (!GameManager.gameManager.TaiGuYiBaoPanel && this.IsShowMessageBox())
        {
            string messageText = StrDictionary.GetClientDictionaryString(30001002, new object[0]);
            string optionText = StrDictionary.GetClientDictionaryString_WithNameSex(30001003, new object[0]);
            string cancelText = StrDictionary.GetClientDictionaryString(30001004, new object[0]);
            string okText = StrDictionary.GetClientDictionaryString(30001005, new object[0]);
            MessageBoxLogic.OpenOptionCancelOkBox(messageText, null, null, new MessageBoxLogic.OnCancelClickParam(this.ClickCloseBtn), optionText, NGUIText.Alignment.Center, -1, -1, okText, cancelText, false);
        }
        else
        {
            this.ClickCloseBtn(null);
        }
    }

    private void ClickCloseBtn(object parm)
    {
        // A non-null argument from the message box is stored in the GameManager flag, and a true
        // flag makes later closes skip the prompt.
        if (parm != null)
        {
            bool canClose = Convert.ToBoolean(parm);
            GameManager.gameManager.TaiGuYiBaoPanel = canClose;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        // When no entry has stock left, the activity menu is told to refresh.
        if (this.CheckIsCloseActivity())
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu, null);
        }
        // Clearing the new list means no NEW tags show on the next open.
        GameManager.gameManager.PlayerDataPool.TaiGuRelicNewList.Clear();
        UIManager.CloseUI(507, true, false, null, new object[0]);
    }

    /// <summary>
    /// Returns true when no entry with a table row has stock left, which includes an empty list.
    /// </summary>
    private bool CheckIsCloseActivity()
    {
        bool result = true;
        for (int i = 0; i < this.m_relicShopDataList.Count; i++)
        {
            FB_TaiGuRelicShopItem shopItem = FB_TaiGuRelicShopItemProvider.Instance.GetDataById(this.m_relicShopDataList[i].TabId);
            if (shopItem != null && shopItem.LimitBuyNum - this.m_relicShopDataList[i].BuyCount > 0)
            {
                result = false;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns false once the activity end time has passed. Otherwise it returns true as soon as an
    /// entry has stock and its valid time is not yet past.
    /// </summary>
    private bool IsShowMessageBox()
    {
        if (this.m_isTimeOut)
        {
            return false;
        }
        bool result = false;
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.TaiGuRelicData.Count; i++)
        {
            FB_TaiGuRelicShopItem shopItem = FB_TaiGuRelicShopItemProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.TaiGuRelicData[i].TabId);
            if (shopItem != null && shopItem.LimitBuyNum - GameManager.gameManager.PlayerDataPool.TaiGuRelicData[i].BuyCount > 0)
            {
                DateTime dateTime = new DateTime(GameManager.gameManager.PlayerDataPool.TaiGuRelicData[i].ItemValidTime * 10000L);
                DateTime dateTime2 = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
                if (dateTime >= dateTime2)
                {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }

    private void OnClickResetBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Refresh state 1 blocks the reset with a tip.
        if (GameManager.gameManager.PlayerDataPool.TaiGuRelicRefreshState == 1)
        {
            MessageTipManager.ShowTips(30001015, new object[0]);
            return;
        }
        // Any still-buyable entry priced 0 also blocks the reset, with a different tip.
        for (int i = 0; i < this.m_canBuyItemList.Count; i++)
        {
            FB_TaiGuRelicShopItem shopItem = FB_TaiGuRelicShopItemProvider.Instance.GetDataById(this.m_canBuyItemList[i].TabId);
            if (shopItem != null && shopItem.CcurPrice == 0)
            {
                MessageTipManager.ShowTips(30001014, new object[0]);
                return;
            }
        }
        this.ResetShopDataAsk();
    }

    /// <summary>
    /// The request carries no fields. The rows are rebuilt in UpdatePanelAfterReset when
    /// Event_RefreshTaiGuRelicPanel fires.
    /// </summary>
    private void ResetShopDataAsk()
    {
        CG_TaiGuRelicRef msg = new CG_TaiGuRelicRef();
        NetworkSystem.Instance.SendMessage<CG_TaiGuRelicRef>(msg);
    }

    /// <summary>
    /// Both lists are cleared and refilled by InitPanel on every call with a non-empty shared list.
    /// </summary>
    private List<RelicShopData> m_canBuyItemList = new List<RelicShopData>();

    private List<RelicShopData> m_sellOutItemList = new List<RelicShopData>();

    private GameObject m_goldItemExPrefab;

    private GameObject m_moneyRoot;

    private UIGrid m_grid;

    private GameObject m_taiGuYiBaoItemPrefab;

    private int m_lastSecond;

    /// <summary>
    /// Set by Update and read by IsShowMessageBox.
    /// </summary>
    private bool m_isTimeOut;

    private DateTime m_endTime;

    private GameObject itemRoot01;

    private UIScrollView m_scrollView;
}
