/*
 * Client-side controller for the player market. It builds request messages for listing, delisting,
 * re-listing, buying, searching, the watch list and price lookup, and sends them through
 * NetworkSystem. The On* reply handlers store results in the AuctionData of the player data pool
 * and fire CEventManager events or open UI windows. Several requests read state left by earlier
 * calls rather than parameters: StallOn takes its type from CacheAuctionBagType, StallOff from
 * TipAuctionItemType, and a search from CacheSearchItemName and the cached first item. Opening a
 * tip is split in two halves: ToPopAuctionItemTip or ToPopAuctionItemTipBtSate write the item, its
 * category and a control state into the pool and request a price, and the price reply handler
 * reads those values to choose the window and mode.
 */
using System;
using System.Collections.Generic;
using Shark;
using Games;
using Games.Item;
using Games.GlobeDefine;

public class  AuctionManager
{
    #region property
    /// <summary>
    /// Reads through to the pool on every access rather than holding a reference, so whatever
    /// AuctionData the pool holds at that moment is used.
    /// </summary>
    public AuctionData AuctionData { get { return GameManager.gameManager.PlayerDataPool.AuctionData; } }
    //当前搜索道具的门派
    public int CacheSearchMenpai
    { get; set; }
    //当前搜索道具的类型
    public int CacheSearchComponent
    { get; set; }
    //当前搜索道具的品质
    public int CacheSearchQuality
    { get; set; }
    //当前搜索道具的角色接数
    public int CacheSearchJieLvl
    { get; set; }
    //当前搜索道具的星级
    public int CacheSearchStarCount
    { get; set; }
    //当前搜索道具的名字
    public string CacheSearchItemName
    { get; set; }

    //当前查看按类型 0-所有 1-首饰 药品等  2-装备
    public int CacheAuctionTypeId
    { get; set; }

    /// <summary>
    /// Sent as the item type when OnAfterBuy repeats the last search.
    /// </summary>
    public EAuctionItemType CacheSearchAuctionItemType
    { get; set; }

    /// <summary>
    /// Sent as the listing Type by StallOn, so it must match the item's kind before that call.
    /// </summary>
    public EAuctionItemType CacheAuctionBagType
    { get; set; }

    /// <summary>
    /// Written by both tip openers and later sent as the Type by StallOff.
    /// </summary>
    public EAuctionItemType TipAuctionItemType
    { get; set; }

    public SMDAuctionItem CacheSMDAuctionItem { get; set; }

    /// <summary>
    /// Keyed int to int price; the CachePricesDict setter swaps in a whole new dictionary, so code
    /// holding the old reference keeps seeing the old contents.
    /// </summary>
    private Dictionary<int, int> m_CachePricesDict = new Dictionary<int, int>();

    /// <summary>
    /// 稀有装备摆摊CD
    /// </summary>
    public int DealCdRareItem
    {
        get { return m_DealCdRareItem; }
        set { m_DealCdRareItem = value; }
    }

    /// <summary>
    /// 普通装备摆摊CD
    /// </summary>
    public int DealCdComItem
    {
        get { return m_DealCdComItem; }
        set { m_DealCdComItem = value; }
    }

    public int TIME_REVIEW_CHECK
    {
        get { return m_TimeReviewCheck; }
        set { m_TimeReviewCheck = value; }
    }

    public int TIME_NOTICE_CHECK
    {
        get { return m_TimeNoticeCheck; }
        set { m_TimeNoticeCheck = value; }
    }

    public int TIME_ITEMSAVE_CHECK
    {
        get { return m_TimeItemSaveCheck; }
        set { m_TimeItemSaveCheck = value; }
    }

    /// <summary>
    /// 物品留存时间
    /// </summary>
    public int ItemReviewTime
    {
        get
        {
            return m_ItemReviewTime;
        }
        set
        {
            m_ItemReviewTime = value;
        }
    }

    /// <summary>
    /// 留存到期后多久提示
    /// </summary>
    public int ItemNoticeTime
    {
        get { return m_ItemNoticeTime; }
        set { m_ItemNoticeTime = value; }
    }

    /// <summary>
    /// 稀有商品寄售时间
    /// </summary>
    public long RareItemSaveDay
    {
        get
        {
            return m_RareItemSaveDay;
        }
        set
        {
            m_RareItemSaveDay = value;
        }
    }

    /// <summary>
    /// 普通商品寄售时间
    /// </summary>
    public long CommonItemSaveDay
    {
        get { return m_CommonItemSaveDay; }
        set { m_CommonItemSaveDay = value; }
    }

    /// <summary>
    /// 税率
    /// </summary>
    public int TaxRate
    {
        get { return m_TaxRate; }
        set { m_TaxRate = value; }
    }

    /// <summary>
    /// Starts at -1 until a setter assigns a real value.
    /// </summary>
    public int CacheReStallItemCount
    {
        get { return m_CacheReStallItemCount; }
        set { m_CacheReStallItemCount = value; }
    }


    public Dictionary<int, int> CachePricesDict
    {
        get { return m_CachePricesDict; }
        set { m_CachePricesDict = value; }
    }

    /// <summary>
    /// 用于只有itemId的写死的物品连接
    /// </summary>
    public int GotoItemId;

    /// <summary>
    /// 1=物品 2=本原 3=节元
    /// </summary>
    public int GotoType;

    /// <summary>
    /// Four hours in milliseconds: 60*60*4*1000 = 14,400,000.
    /// </summary>
    private int m_ItemNoticeTime = 60 * 60 * 4 * 1000;
    /// <summary>
    /// 24 hours: 60*60*24*1000 = 86,400,000 ms, which still fits an int (max 2,147,483,647).
    /// </summary>
    private int m_ItemReviewTime = 60 * 60 * 24 * 1000;

    /// <summary>
    /// 7天
    /// </summary>
    private long m_CommonItemSaveDay = 60L * 60L * 24L * 7L * 1000L;//普通
    /// <summary>
    /// Also seven days, 604,800,000 ms; because the first factor is 60L, the whole product is
    /// computed in long even though some literals in between are int.
    /// </summary>
    private long m_RareItemSaveDay = 60L * 60 * 24L * 7L * 1000L;//罕见


    private int m_TaxRate = 9;//税息

    /// <summary>
    /// One hour, 3,600,000 ms.
    /// </summary>
    private int m_TimeItemSaveCheck = 60 * 60 * 1000;//物品存在时间检查的间隔
    /// <summary>
    /// One minute, 60,000 ms; the next field has the same default.
    /// </summary>
    private int m_TimeNoticeCheck = 60 * 1000;//留存物品过期提醒的间隔
    private int m_TimeReviewCheck = 60 * 1000;//留存物品过期提醒的间隔
    private long m_TestTime;//用于查询时间调用

    /// <summary>
    /// 当前摆摊cd
    /// </summary>
    private int m_CacheReStallItemCount = -1;

    #region 记录当前查询属性信息
    /// <summary>
    /// Item id that OnAfterBuy passes when it repeats the last search.
    /// </summary>
    private int m_CacheSearchId;
    /// <summary>
    /// Passed as the sort-direction flag (bIsInscreasing) when OnAfterBuy repeats a search.
    /// </summary>
    private bool m_CacheSearchType = false;
    //道具状态
    private SMDAuctionItem m_CacheBuyItem;
    //查询物品的channel
    private EAuctionChannel m_CacheSearchChannel;
    //检查当前物品的徽记
    private FB_AuctionClass m_CacheFirstItem;
    /// <summary>
    /// 寄售道具cd
    /// </summary>
    private int m_DealCdComItem = 7;
    private int m_DealCdRareItem = 30;

    //检查当前物品的徽记
    public FB_AuctionClass CacheFirstItem
    {
        get { return m_CacheFirstItem; }
        set { m_CacheFirstItem = value; }
    }

    //查询物品的channel
    public EAuctionChannel CacheSearchChannel
    {
        get { return m_CacheSearchChannel; }
        set { m_CacheSearchChannel = value; }
    }

    public SMDAuctionItem CachaBuyItem
    {
        get
        {
            return m_CacheBuyItem;
        }
        set
        {
            m_CacheBuyItem = value;
        }
    }

    public bool CacheSearchType
    {
        get
        {
            return m_CacheSearchType;
        }
        set
        {
            m_CacheSearchType = value;
        }
    }

    public int CacheSearchId
    {
        get
        {
            return m_CacheSearchId;
        }
        set
        {
            m_CacheSearchId = value;
        }
    }
    #endregion
    #endregion

    #region method   


    //----------------------------------------------------------------------------
    /// <summary>
    /// 检查背包中所有SMDAuctionItem类型的物品item，初始化他们到FB_AuctionItemProvider中保存
    //----------------------------------------------------------------------------
    public void CheckAuctionItem()
    {
        List<FB_CommonItem> vList = FB_CommonItemProvider.Instance.ListData;
        // Walks every common item and touches only those flagged IsAuctionItem.
        for (int i = 0; i < vList.Count; i++)
        {
            FB_CommonItem vItem = vList[i];
            if (vItem.IsAuctionItem)
            {
                // The returned entry is not kept; the call is made only for what the lookup does
                // inside the provider.
                FB_AuctionItemProvider.Instance.GetDataById(vItem.Id);
            }
        }
    }
    //----------------------------------------------------------------------------
    /// <summary>
    /// 请求自己的摊位信息 SC_AuctionStall_Ret
    //----------------------------------------------------------------------------
    public void GetUserStall()
    {
        // The reply arrives later as a separate message; nothing here waits for it.
        CG_AuctionStall_Ask vSend = new CG_AuctionStall_Ask();
        NetworkSystem.Instance.SendMessage(vSend);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 请求成交记录 SC_AuctionDealRecord_Ret
    //----------------------------------------------------------------------------
    public void GetDealRecord()
    {
        CG_AuctionDealRecord_Ask vSend = new CG_AuctionDealRecord_Ask();
        NetworkSystem.Instance.SendMessage(vSend);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 上架物品
    /// count为物品数量、对于非叠加物品count只能为1
    /// price为售价
    /// result N104:	145	拍卖道具不能上架
    //	N104:	143	背包空间已满
    //	N104:	144	下架道具已过期
    //	N104:	146	你的摊位已满
    //	N104:	109	没有足够的银子
    //	N104:	147	扣除摆摊费用不足
    //	N104:	93	不能进行该操作
    //	N104:	6	耐久度消失
    //	N104:	23	等级不足
    //	N104:	7	出售的道具数目有误
    //	N104:	129	此道具现在寄售可能会导致丢失，请稍后再寄售
    //	N104:	11	道具ID有误
    //	N104:	1	交易输入框中脚本的参数有误
    //	N104:	4	脚本执行不成功
    //	N104:	26	该行为需要绑定密保
    //	N104:	136	操作太过频繁，请稍后重试
    //	N104:	137	该道具已被挂售
    //	N104:	134	重复挂售同样的道具
    //	N104:	149	密码有误
    //	N104:	153	寄卖失败，请稍后重试
    //	N104:	154	该道具有丢失风险，无法寄售
    //	N104:	138	上架道具数目错误
    //	N104:	135	下架铜钱错误
    //----------------------------------------------------------------------------
    public void StallOn(long lItemGuid, int nCount, int nPrice, string password)
    {
        CG_StallOn vSend = new CG_StallOn();
        vSend.ItemGuid = lItemGuid;
        vSend.Count = nCount;
        vSend.Price = nPrice;
        // The type comes from CacheAuctionBagType, not from a parameter, so it must be set for
        // this item before the call.
        vSend.Type = (int)CacheAuctionBagType;
        // A null or empty password leaves the message field at its default instead of sending an
        // empty string.
        if (!string.IsNullOrEmpty(password))
        {
            vSend.Password = password;
        }
        NetworkSystem.Instance.SendMessage(vSend);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 二次上架物品
    /// </summary>
    /// <param name="nItemId"></param>
    /// <param name="nPrice"></param>
    /// <param name="password"></param>
    /// <param name="lItemGuid"></param>
    public void ReSatllOn(long lItemGuid, int nItemId, int nPrice, string password)
    {
        // Unlike StallOn, this sends the item id instead of a count and sends no type.
        CG_ReStallOn vSend = new CG_ReStallOn();
        vSend.ItemGuid = lItemGuid;
        vSend.ItemId = nItemId;
        vSend.Price = nPrice;
        if (!string.IsNullOrEmpty(password))
        {
            vSend.Password = password;
        }
        NetworkSystem.Instance.SendMessage(vSend);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 下架物品返回类型在收到SC_StallOn_Ret结果后设置
    //----------------------------------------------------------------------------
    public void StallOff(long lItemGuid)
    {
        CG_StallOff vSend = new CG_StallOff();
        vSend.ItemGuid = lItemGuid;
        // TipAuctionItemType was set when the item's tip was opened, so delisting relies on that
        // tip having been shown for this item.
        vSend.Type = (int)TipAuctionItemType;
        NetworkSystem.Instance.SendMessage(vSend);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 获取关注的物品 SC_GetAuctionInterestItems_Ret 
    //----------------------------------------------------------------------------
    public void GetCaredItems()
    {
        // Hides the no-result notice and shows the loading title before the request goes out;
        // OnGetCaredItems later closes the title and sets the notice from the result count.
        CEventManager.Instance.FireEvent(EEventType.Event_SetSearchNoticeFalse);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowShoppingTitle);
        CG_GetAuctionCaredItems_Ask vSend = new CG_GetAuctionCaredItems_Ask();
        NetworkSystem.Instance.SendMessage(vSend);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 购买指定的物品 SC_AuctionBuy_Ret
    //----------------------------------------------------------------------------
    public void BuyItem(long lItemGuid, int nCount, string password)
    {
        CG_BuyAuctionItem vSend = new CG_BuyAuctionItem();
        // The count is sent as given; no check against the listing's stock happens on this side.
        vSend.ItemGuid = lItemGuid;
        vSend.Count = nCount;
        if (!string.IsNullOrEmpty(password))
        {
            vSend.Password = password;
        }
        NetworkSystem.Instance.SendMessage(vSend);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 查询物品 SC_AuctionSearch_Ret
    //----------------------------------------------------------------------------
    public void SearchItemByItemId(int nItemId, int nPageIndex, EAuctionChannel eAuctionChannel, bool bIsInscreasing, int menpai, int component, int quality, int jieLvl, int nAuctionTypeId, int nStarCount, EAuctionItemType eItemType)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_SetSearchNoticeFalse);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowShoppingTitle);
        // When the cached first item's ID is 0, no search is sent: the watch list is requested
        // instead and every search parameter is dropped. GetCaredItems fires the same two events
        // again.
        if (m_CacheFirstItem.ID == 0)
        {
            GetCaredItems();
        }
        else
        {
            CG_SearchAuctionItem_Ask vSend = new CG_SearchAuctionItem_Ask();
            vSend.ItemId = nItemId;
            vSend.PageIndex = nPageIndex;
            vSend.Channel = (int)eAuctionChannel;
            vSend.IsInscreasing = bIsInscreasing;
            vSend.Menpai = menpai;
            vSend.Component = component;
            vSend.Quality = quality;
            vSend.JieLvl = jieLvl;
            vSend.AuctionTypeID = nAuctionTypeId;
            // The star count goes into the StartCount field.
            vSend.StartCount = nStarCount;
            vSend.ItemType = (int)eItemType;
            // The name filter comes from CacheSearchItemName, not from a parameter; null or empty
            // leaves the field unset.
            if (!string.IsNullOrEmpty(CacheSearchItemName))
            {
                vSend.SearchName = CacheSearchItemName;
            }
            NetworkSystem.Instance.SendMessage(vSend);
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 查询物品推荐价格
    //----------------------------------------------------------------------------
    public void GetItemRecommendPrice(int nItemId)
    {
        m_TestTime = ServerTimeHelper.CurServerTime;
        CG_GetAuctionItemPirce_Ask vSend = new CG_GetAuctionItemPirce_Ask();
        vSend.ItemId = nItemId;
        NetworkSystem.Instance.SendMessage(vSend);
    }
    //----------------------------------------------------------------------------
    /// <summary>
    /// 添加关注 SC_AddCaredAuctionItem_Ret
    //----------------------------------------------------------------------------
    public void AddCaredItem(long lItemGuid)
    {
        CG_AddCaredAuctionItem vSend = new CG_AddCaredAuctionItem();
        vSend.ItemGuid = lItemGuid;
        NetworkSystem.Instance.SendMessage(vSend);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 取消关注 SC_DelCaredAuctionItem_Ret
    //----------------------------------------------------------------------------
    public void DelCaredItem(long lItemGuid)
    {
        CG_DelCaredAuctionItem vSend = new CG_DelCaredAuctionItem();
        vSend.ItemGuid = lItemGuid;
        NetworkSystem.Instance.SendMessage(vSend);
    }
    #endregion

    #region delegate To Data And Ui
    //----------------------------------------------------------------------------
    /// <summary>
    /// 获取了自己摊位的数据回调
    //----------------------------------------------------------------------------
    public void OnGetUserStall(List<SMDAuctionItem> vList, int nReviewCount)
    {
        // The stored stall list is replaced by the received one, not merged.
        AuctionData.UserStall = vList;
        AuctionData.ReviewCount = nReviewCount;
        // Only a positive count raises the title event; the list update event fires in either
        // case.
        if (AuctionData.ReviewCount > 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowAfterSaleTitle);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMySaleItem);
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 获取了成交记录的数据回调
    //----------------------------------------------------------------------------
    public void OnGetDeadRecord(List<SMDAuctionDealRecord> vList)
    {
        AuctionData.DealRecords = vList;
        // Window 124 is opened only when it is not already shown, and the update event fires from
        // its open callback; if the window is already open, only DealRecords changes here.
        if (UIManager.GetUIByUIInfo(124) == null)
        {
            UIManager.ShowUI(124, delegate (bool bSync, object[] vPavams)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateRecordList);
            });
        }
    }

    /// <summary>
    /// 获取了我的关注列表物品的guid
    /// </summary>
    /// <param name="vList"></param>
    public void OnGetCaredItemGuids(List<long> vList)
    {
        AuctionData.CaredItemGuids = vList;
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 获取关注的物品回调
    //----------------------------------------------------------------------------
    public void OnGetCaredItems(List<SMDAuctionItem> vList)
    {
        // An empty result turns the no-result notice on; any items turn it off.
        if (vList.Count > 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetSearchNoticeFalse);
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetSearchNoticeTrue);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_CloseShoppingTitle);
        AuctionData.CaredItems = vList;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCareList);
        // The watch list is shown as a single page: page info is 0 of 0 when empty, 1 of 1
        // otherwise.
        if (AuctionData.CaredItems.Count == 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdatePageInfo, 0, 0);
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdatePageInfo, 1, 1);
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 获取了物品推荐价格
    //----------------------------------------------------------------------------
    public void OnNewGetItemRecommendPrice(List<SMDAuctionItem> vList, int nPrice)
    {
        AuctionData.PriceItems = vList;
        AuctionData.RecommendPrice = nPrice;
        int type = GameManager.gameManager.PlayerDataPool.AuctionItemType;
        int control = GameManager.gameManager.PlayerDataPool.AuctionUIControl;
        // Picks the tip from two pool values written by the tip openers: the category and the
        // control state, where -1 is the value ToPopAuctionItemTip writes. Every branch opens
        // window 260. Equip sends mode 1 for -1, 3 for STATE_BUY and 5 for STATE_MAKE_OK;
        // ItemMakeable sends 0, 2 and 4. Any other category or control value stores the price data
        // and opens nothing.
        switch (type)
        {
            case (int)Games.GlobeDefine.GameDefine_Globe.EAuctionItemType.Equip:
                if (control != -1)
                {
                    switch (control)
                    {
                        case (int)SMDAuctionItem.STATE_BUY:
                            // The events fire from the ShowUI callback rather than straight after
                            // the call.
                            UIManager.ShowUI(260, delegate (bool bSync, object[] vParam)
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionItemTip, 3);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                            });
                            break;
                        case (int)SMDAuctionItem.STATE_MAKE_OK:
                            UIManager.ShowUI(260, delegate (bool bSync, object[] vParam)
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionItemTip, 5);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                            });
                            break;
                    }
                }
                else
                {
                    UIManager.ShowUI(260, delegate (bool bSync, object[] vParam)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionItemTip, 1);
                        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                    });
                }
                break;
            case (int)Games.GlobeDefine.GameDefine_Globe.EAuctionItemType.ItemMakeable:
                if (control != -1)
                {
                    switch (control)
                    {
                        case (int)SMDAuctionItem.STATE_BUY:
                            UIManager.ShowUI(260, delegate (bool bSync, object[] vParam)
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionItemTip, 2);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                            });
                            break;
                        case (int)SMDAuctionItem.STATE_MAKE_OK:
                            UIManager.ShowUI(260, delegate (bool bSync, object[] vParam)
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionItemTip, 4);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                            });
                            break;
                    }
                }
                else
                {
                    UIManager.ShowUI(260, delegate (bool bSync, object[] vParam)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionItemTip, 0);
                        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                    });
                }
                break;
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 获取了物品推荐价格
    //----------------------------------------------------------------------------
    public void OnGetItemRecommendPrice(List<SMDAuctionItem> vList, int nPrice)
    {
        AuctionData.PriceItems = vList;
        AuctionData.RecommendPrice = nPrice;
        int type = GameManager.gameManager.PlayerDataPool.AuctionItemType;
        int control = GameManager.gameManager.PlayerDataPool.AuctionUIControl;
        // Same selection as OnNewGetItemRecommendPrice, but Equip opens window 261 with
        // Event_InitAuctionEquipTip, ItemMakeable opens 260 with Event_InitAuctionItemTip, and
        // STATE_SALE_OUT is also handled. Both categories send mode 0 for -1, 2 for STATE_BUY, 5
        // for STATE_MAKE_OK and 6 for STATE_SALE_OUT. For example, an equipment tip opened from a
        // listing in STATE_BUY opens 261 with mode 2.
        switch (type)
        {
            case (int)Games.GlobeDefine.GameDefine_Globe.EAuctionItemType.Equip:
                if (control != -1)
                {
                    switch (control)
                    {
                        case (int)SMDAuctionItem.STATE_BUY:
                            UIManager.ShowUI(261, delegate (bool bSync, object[] vParam)
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionEquipTip, 2);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                            });
                            break;
                        case (int)SMDAuctionItem.STATE_MAKE_OK:
                            UIManager.ShowUI(261, delegate (bool bSync, object[] vParam)
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionEquipTip, 5);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                            });
                            break;
                        case (int)SMDAuctionItem.STATE_SALE_OUT:
                            UIManager.ShowUI(261, delegate (bool bSync, object[] vParam)
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionEquipTip, 6);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                            });
                            break;
                    }
                }
                else
                {
                    UIManager.ShowUI(261, delegate (bool bSync, object[] vParam)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionEquipTip, 0);
                        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                    });
                }
                break;
            case (int)Games.GlobeDefine.GameDefine_Globe.EAuctionItemType.ItemMakeable:
                if (control != -1)
                {
                    switch (control)
                    {
                        case (int)SMDAuctionItem.STATE_BUY:
                            UIManager.ShowUI(260, delegate (bool bSync, object[] vParam)
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionItemTip, 2);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                            });
                            break;
                        case (int)SMDAuctionItem.STATE_MAKE_OK:
                            UIManager.ShowUI(260, delegate (bool bSync, object[] vParam)
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionItemTip, 5);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                            });
                            break;
                        case (int)SMDAuctionItem.STATE_SALE_OUT:
                            UIManager.ShowUI(260, delegate (bool bSync, object[] vParam)
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionItemTip, 6);
                                CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                            });
                            break;
                    }
                }
                else
                {
                    UIManager.ShowUI(260, delegate (bool bSync, object[] vParam)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitAuctionItemTip, 0);
                        CEventManager.Instance.FireEvent(EEventType.Event_UpdateOtherPlayerSaleItem);
                    });
                }
                break;
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 触发查找完成规则
    //----------------------------------------------------------------------------
    public void OnGetSearchItems(List<SMDAuctionItem> vList, int nCurrentPage, int nTotalPage)
    {
        // An empty result turns the no-result notice on; any items turn it off.
        if (vList.Count > 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetSearchNoticeFalse);
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetSearchNoticeTrue);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_CloseShoppingTitle);
        AuctionData.SearchItems = vList;
        AuctionData.CurrentPage = nCurrentPage;
        AuctionData.TotalPage = nTotalPage;
        // The list travels with this event, while the page numbers go separately through
        // Event_UpdatePageInfo.
        CEventManager.Instance.FireEvent<List<SMDAuctionItem>>(EEventType.Event_UpdateThirdList, vList);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePageInfo, nCurrentPage, nTotalPage);
        //查找无结果,普通消息
        if (vList.Count == 0)
        {
            MessageTipManager.ShowTips(3323);
        }
    }



    //购买成功或失败后返回的状态
    public void OnAfterBuy(int nResult)
    {
        // Only result 81 repeats the search; any other result leaves the list as it is. The repeat
        // uses the Cache* properties and AuctionData.CurrentPage, so they must still hold the last
        // search's filters. It goes through SearchItemByItemId, so the first-item check applies
        // again.
        if (nResult == 81)
        {
            SearchItemByItemId(CacheSearchId, AuctionData.CurrentPage, CacheSearchChannel, CacheSearchType,
                CacheSearchMenpai,//门派 0-is all
                CacheSearchComponent,//种类 0-is all
                CacheSearchQuality,//品质0-is all
                CacheSearchJieLvl,//节 0 -is all
                CacheAuctionTypeId,//物品类型 0-is all
                CacheSearchStarCount,//星级 0-is all
                CacheSearchAuctionItemType);
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 转发打开道具拍卖信息tip的方式1 //打开我的摊位（我摆摊）
    //----------------------------------------------------------------------------
    public void ToPopAuctionItemTip(object vItem, EAuctionItemType eType)
    {
        // The pool values are written before the price request is sent, because the price reply
        // handler reads them to choose the window.
        GameManager.gameManager.PlayerDataPool.TipAuctionItem = vItem;
        GameManager.gameManager.PlayerDataPool.AuctionItemType = (int)GetAuctionItemType(vItem, eType);
        // -1 is the control value that sends the reply handlers into their no-state branch.
        GameManager.gameManager.PlayerDataPool.AuctionUIControl = -1;
        GameManager.gameManager.AuctionManager.TipAuctionItemType = eType;
        // vItem must be the class matching eType (SMDBenYuanItemUnit, CItem or
        // SMDJieYuanItemUnit); otherwise the as-cast gives null and the Id read throws. Any other
        // eType sends no request, so no tip opens.
        if (eType == EAuctionItemType.EAuctionItemType_ActiveItem)
        {
            SMDBenYuanItemUnit benyuan = vItem as SMDBenYuanItemUnit;
            // The price is asked for by the item's template id, not its per-instance guid.
            GameManager.gameManager.AuctionManager.GetItemRecommendPrice(benyuan.Id);
        }
        else if (EAuctionItemType.EAuctionItemType_Item == eType)
        {
            CItem item = vItem as CItem;
            GameManager.gameManager.AuctionManager.GetItemRecommendPrice(item.ItemId);
        }
        else if (EAuctionItemType.EAuctionItemType_GodItem == eType)
        {
            SMDJieYuanItemUnit jieyuan = vItem as SMDJieYuanItemUnit;
            GameManager.gameManager.AuctionManager.GetItemRecommendPrice(jieyuan.Id);
        }
    }

    //----------------------------------------------------------------------------
    /// <summary>
    /// 转发打开道具拍卖信息tip的方式2   //物品购买过程
    //----------------------------------------------------------------------------
    public void ToPopAuctionItemTipBtSate(object vItem, SMDAuctionItem vAuctionItem, EAuctionItemType eType)
    {
        GameManager.gameManager.PlayerDataPool.TipAuctionItem = vItem;
        GameManager.gameManager.PlayerDataPool.AuctionItemType = (int)GetAuctionItemType(vItem, eType);
        // The listing's State becomes the control value, selecting the matching state branch in
        // the reply handler.
        GameManager.gameManager.PlayerDataPool.AuctionUIControl = vAuctionItem.State;
        GameManager.gameManager.AuctionManager.TipAuctionItemType = eType;
        if (eType == EAuctionItemType.EAuctionItemType_ActiveItem)
        {
            SMDBenYuanItemUnit benyuan = vItem as SMDBenYuanItemUnit;
            GameManager.gameManager.AuctionManager.GetItemRecommendPrice(benyuan.Id);
        }
        else if (EAuctionItemType.EAuctionItemType_Item == eType)
        {
            CItem item = vItem as CItem;
            GameManager.gameManager.AuctionManager.GetItemRecommendPrice(item.ItemId);
        }
        else if (EAuctionItemType.EAuctionItemType_GodItem == eType)
        {
            SMDJieYuanItemUnit jieyuan = vItem as SMDJieYuanItemUnit;
            GameManager.gameManager.AuctionManager.GetItemRecommendPrice(jieyuan.Id);
        }
    }

    /// <summary>
    /// Maps the market type to the tip category: equipment CItem gives Equip, any other CItem gives
    /// Item, ActiveItem and GodItem always give Equip, and any other eType falls through to Item.
    /// It only ever returns Equip or Item.
    /// </summary>
    private GameDefine_Globe.EAuctionItemType GetAuctionItemType(object vAcutionItem, EAuctionItemType eType)
    {
        switch (eType)
        {
            case EAuctionItemType.EAuctionItemType_Item://装备 || 道具
                // A vItem that is not a CItem leaves cItem null, so the IsEquipMent call throws.
                CItem cItem = vAcutionItem as CItem;
                if (cItem.IsEquipMent())
                {
                    return GameDefine_Globe.EAuctionItemType.Equip;
                }
                else
                {
                    return GameDefine_Globe.EAuctionItemType.Item;
                }

            case EAuctionItemType.EAuctionItemType_ActiveItem://本元
            case EAuctionItemType.EAuctionItemType_GodItem://节元
                return GameDefine_Globe.EAuctionItemType.Equip;
        }
        return GameDefine_Globe.EAuctionItemType.Item;
    }
    #endregion
}
