/*
 * Lets the player pick gifts for one friend and send them. Giftable common items the player owns
 * fill one grid, and configured special gifts fill another. Clicks on a gift raise or lower a
 * per-item count, kept in two dictionaries keyed by item id. The target friend's guid is cached
 * from events, and every limit check and send uses it. Awake wires the scene references and then
 * calls OnEnable, which builds both grids and subscribes to event-manager events; OnDisable resets
 * the selection and unsubscribes. Common gifts share a cap of five per target, counting both
 * already-sent and currently selected items; special gifts have no such cap and can carry a text
 * message.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Games;
using Games.FriendModule;
using Games.GlobeDefine;
using Games.Item;
using Shark;
using UnityEngine;

public class SendGiftPanelLogic : ComponentBase
{
    #region Designer generated code

    private UIGrid m_CommonGiftGrid;
    private UIGrid m_SpecicalGiftGrid;
    private UICustomWrapContent m_PeopleWrapContent;
    private Transform m_PeopleWrapContentTr;
    private GameObject itemRoot01;
    private GameObject itemRoot02;

    private UIScrollView m_CommonGiftScrollView;
    private UIScrollView m_SpecialGiftSrcollView;
    private UIScrollView m_SelectPeopleScrollView;

    private UIProgressBar m_Bar;
    private UILabel m_BarLabel;
    private UILabel m_InputLabel;
    private GameObject m_GiftObj;

    private GameObject m_FriendPanel;
    private GameObject m_AddFriendPanel;
    private GameObject m_SendMessagePanel;
    private GameObject m_SendGiftPanel;
    private GameObject m_CloseBtn;
    private GameObject m_CommonGiftBtn;
    private GameObject m_SpecialGiftBtn;
    private GameObject m_CommonGiftPanel;
    private GameObject m_SpecialGiftPanel;

    private UIWrapContentHelper m_PeopleWrapContentHelper;
    /// <summary>
    /// Every reference is taken by fixed index from the AttributeList on this object, so the order
    /// of its m_lstGameObj and m_lstUIButton entries must match these indices. Buttons 0, 1 and 2
    /// drive the common tab, the special tab and sending.
    /// </summary>
    void SetAttributes()
    {
        AttributeList attributeList = this.gameObject.GetComponent<AttributeList>();
        m_CommonGiftGrid = attributeList.m_lstGameObj[0].GetComponent<UIGrid>();
        m_SpecicalGiftGrid = attributeList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_PeopleWrapContent = attributeList.m_lstGameObj[2].GetComponent<UICustomWrapContent>();
        m_PeopleWrapContentTr = m_PeopleWrapContent.transform;

        m_CommonGiftScrollView = attributeList.m_lstGameObj[3].GetComponent<UIScrollView>();
        m_SpecialGiftSrcollView = attributeList.m_lstGameObj[4].GetComponent<UIScrollView>();
        m_SelectPeopleScrollView = attributeList.m_lstGameObj[5].GetComponent<UIScrollView>();

        m_Bar = attributeList.m_lstGameObj[6].GetComponent<UIProgressBar>();
        m_BarLabel = attributeList.m_lstGameObj[7].GetComponent<UILabel>();
        m_InputLabel = attributeList.m_lstGameObj[8].GetComponent<UILabel>();
        m_GiftObj = attributeList.m_lstGameObj[9];
        m_FriendPanel = attributeList.m_lstGameObj[10];
        m_AddFriendPanel = attributeList.m_lstGameObj[11];
        m_SendMessagePanel = attributeList.m_lstGameObj[12];
        m_SendGiftPanel = attributeList.m_lstGameObj[13];
        m_CloseBtn = attributeList.m_lstGameObj[14];
        m_CommonGiftBtn = attributeList.m_lstGameObj[15];
        m_SpecialGiftBtn = attributeList.m_lstGameObj[16];
        m_CommonGiftPanel = attributeList.m_lstGameObj[17];
        m_SpecialGiftPanel = attributeList.m_lstGameObj[18];

        attributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(CommomGiftBtnOnClick));
        attributeList.m_lstUIButton[1].onClick.Add(new EventDelegate(SpecialGiftBtnOnClick));
        attributeList.m_lstUIButton[2].onClick.Add(new EventDelegate(SendGiftBtnOnClick));

        // Gives every pooled row of the people list a FriendItem before any rendering or selection
        // code looks for one.
        for (int i = 0; i < m_PeopleWrapContentTr.childCount; i++)
        {
            GameObject go = m_PeopleWrapContentTr.GetChild(i).gameObject;
            FriendItem item = CheckAndAddComp<FriendItem>(go);
        }
	}
    #endregion


    public override void Awake() 
    {
        SetAttributes();
        // The two empty nodes are created once and then passed to NGUITools.HideChildren and
        // GetChild as the second argument whenever the common and special grids are rebuilt.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        
        m_Bar.value = 0f;

        m_CacheCommonGiftDict.Clear();
        m_CacheSpecicalGiftDict.Clear();

        // The helper is created before OnEnable runs, because handlers registered there reach
        // RefreshPeople, which uses it.
        m_PeopleWrapContentHelper = UIWrapContentHelper.Create(m_PeopleWrapContent);
        m_PeopleWrapContentHelper.OnRenderEvent = OnRenderWrapContentPeople;

        // Called directly so the grids are filled and the events are registered as soon as the
        // panel wakes.
        OnEnable();
    }

    /// <summary>
    /// Each registration here has a matching UnRegisterEvent in OnDisable with the same delegate;
    /// add or remove them in pairs.
    /// </summary>
    public override void OnEnable()
    {
        UpdateAllGift();

        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_DoSendGiftTroubleOperation, DoSendGiftTroubleOperation);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAllGift, UpdateAllGift);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ClearCacheGift, ClearCacheGift);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSendItemCount, UpdateSendItemCount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JumoToFriendPanel, JumoToFriendPanel);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_SetSelectPeopleGuid, SetCacheGuid);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetNotSelectPeople, SetNotSelect);
    }

    public override void OnDisable()
    {
        // Resets the selection caches and the bar to 0/5 before unsubscribing, so a reopened panel
        // starts with an empty selection.
        Clear();

        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_DoSendGiftTroubleOperation, DoSendGiftTroubleOperation);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAllGift, UpdateAllGift);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ClearCacheGift, ClearCacheGift);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSendItemCount, UpdateSendItemCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JumoToFriendPanel, JumoToFriendPanel);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_SetSelectPeopleGuid, SetCacheGuid);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetNotSelectPeople, SetNotSelect);
    }

    public override void OnDestroy()
    {
        // Routes destruction through OnDisable so the event handlers are also removed when the
        // object is destroyed.
        OnDisable();
    }

    /// <summary>
    /// Guid of the friend receiving gifts. It stays 0 until SetCacheGuid or
    /// DoSendGiftTroubleOperation sets it, and every send-count lookup and send uses it.
    /// </summary>
    private long m_CacheTargetGuid;
    public void SetCacheGuid(long lGuid)
    {
        m_CacheTargetGuid = lGuid;
    }

    public void RefreshPeople()
    {
        // The scroll is reset first so the refreshed rows start at the top; Refresh gets the
        // number of rows to render, or zero when there is nothing to show.
        m_PeopleWrapContentHelper.ResetScroll();
        if (GameManager.gameManager.FriendManager.RecentList == null || GameManager.gameManager.FriendManager.GiftList.Count == 0)
        {
            m_PeopleWrapContentHelper.Refresh(0);
            return;
        }
        m_PeopleWrapContentHelper.Refresh(GameManager.gameManager.FriendManager.GiftList.Count);
    }

    void OnRenderWrapContentPeople(GameObject gameObj, int idx)
    {
        List<FriendUnit> giftList = GameManager.gameManager.FriendManager.GiftList;
        if (giftList.Count > 0)
        {
            // Rows are mapped in reverse, so the last list entry appears in the top row. With 3
            // entries, idx 0 shows giftList[2] and idx 2 shows giftList[0].
            FriendUnit unit = giftList[giftList.Count - 1 - idx];
            // Entries of type FRIEND_ZONE are not written to the row, so that row keeps whatever
            // it displayed before.
            if (unit.Type != FriendType.FRIEND_ZONE)
            {
                FriendItem item = CheckAndAddComp<FriendItem>(gameObj);
                item.SetFriendItem(unit);
            }
        }
    }

    /// <summary>
    /// Clears only the selection highlight on the pooled rows; the IsSelect flags on the FriendUnit
    /// data are reset in SetAllSelectFalse.
    /// </summary>
    public void SetNotSelect()
    {
        for (int i = 0; i < m_PeopleWrapContentTr.childCount; i++)
        {
            GameObject go = m_PeopleWrapContentTr.GetChild(i).gameObject;
            FriendItem item = CheckAndAddComp<FriendItem>(go);
            item.IsSelect = false;
            item.UpdateIsSelectStatus();
        }
    }

    /// <summary>
    /// 赠送礼物界面指定好友
    /// </summary>
    /// <param name="lGuid"></param>
    public void DoSendGiftTroubleOperation(long lGuid)
    {
        // Ignored while this panel's own object is inactive. Otherwise it hides the message and
        // friend panels and fires Event_CloseBtnFalse. It then makes lGuid the target, adds it to
        // the gift list and marks it selected. The people list is redrawn through a delayed
        // coroutine, and the bar is updated at once for the new target.
        if (!gameObject.activeSelf)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_CloseBtnFalse);
        if (m_SendMessagePanel.activeSelf)
        {
            m_SendMessagePanel.SetActive(false);
        }
        if (m_FriendPanel.activeSelf)
        {
            m_FriendPanel.SetActive(false);
        }

        m_CacheTargetGuid = lGuid;
        GameManager.gameManager.FriendManager.AddGiftList(lGuid);
        GameManager.gameManager.FriendManager.SetGiftListSelectTrue(lGuid);
        AddAndProcessCoroutine(UpdateGiftPeople(lGuid));
        UpdateSendItemCount();
    }

    IEnumerator UpdateGiftPeople(long lGuid)
    {
        // Waits 0.2 seconds before redrawing and then searches the rendered rows. Only the first
        // row whose Guid matches is highlighted; if no visible row matches, none is.
        yield return new WaitForSeconds(0.2f);
        RefreshPeople();
        for (int i = 0; i < m_PeopleWrapContentTr.childCount; i++)
        {
            GameObject go = m_PeopleWrapContentTr.GetChild(i).gameObject;
            FriendItem item = CheckAndAddComp<FriendItem>(go);
            if (item.Guid == lGuid)
            {
                item.IsSelect = true;
                item.UpdateIsSelectStatus();
                break;
            }
        }
    }

    /// <summary>
    /// 跳转到指定好友列表
    /// </summary>
    public void JumoToFriendPanel()
    {
        // Swaps only when the gift panel is showing and the friend panel is hidden; in any other
        // state nothing changes.
        if (!m_FriendPanel.activeSelf && m_SendGiftPanel.activeSelf)
        {
            m_FriendPanel.SetActive(true);
            m_SendGiftPanel.SetActive(false);
        }
    }
    /// <summary>
    /// 更新显示全部可发送的礼物
    /// </summary>
    public void UpdateAllGift()
    {
        UpdateCommonGift();
        UpdateSpeciaGift();
    }

    /// <summary>
    /// 清除选中的礼物缓存
    /// </summary>
	public void Clear()
    {
        m_CacheCommonGiftDict.Clear();
        m_CacheSpecicalGiftDict.Clear();
        m_Bar.value = 0f;
        m_BarLabel.text = "0/5";
    }

    /// <summary>
    /// 清除选中的礼物缓存
    /// </summary>
    public void ClearCacheGift()
    {
        m_CacheCommonGiftDict.Clear();
        m_CacheSpecicalGiftDict.Clear();
    }

    /// <summary>
    /// 更新进度条和数字
    /// </summary>
	public void UpdateSendItemCount()
    {
        // The value comes from FriendManager for the cached target. A count of 3 gives a bar value
        // of 3 / 5f = 0.6 and the label "3/5".
        int count = GameManager.gameManager.FriendManager.GetSendItemCount(m_CacheTargetGuid);
        m_Bar.value = count / 5f;
        m_BarLabel.text = count + "/5";
    }
    /// <summary>
    /// 更新显示一般的礼物
    /// </summary>
    public void UpdateCommonGift()
    {
        List<GiftBase> commonGiftList = GetCommonGiftList();
        // Existing rows under the grid are hidden first. NGUITools.GetChild then supplies one row
        // built from the m_GiftObj template for each gift.
        NGUITools.HideChildren(m_CommonGiftGrid, itemRoot01);
        if (commonGiftList.Count > 0)
        {
            for (int i = 0; i < commonGiftList.Count; i++)
            {
                GameObject go = NGUITools.GetChild(m_CommonGiftGrid.gameObject, itemRoot01, m_GiftObj);
                GiftItem item = CheckAndAddComp<GiftItem>(go);
                item.SetGiftInfo(commonGiftList[i]);
                // Each row gets a UIDragScrollView bound to the common scroll view, so dragging on
                // a gift scrolls the list.
                UIDragScrollView drag = go.GetComponent<UIDragScrollView>();
                if (drag == null)
                {
                    drag = go.AddComponent<UIDragScrollView>();
                }
                drag.scrollView = m_CommonGiftScrollView;
                // Handlers are assigned with = rather than +=, so rebuilding the grid does not
                // stack duplicate click handlers on reused rows. The template must have a child
                // named SubBtn, or Find returns null and the next call throws.
                UIEventListener.Get(go).onClick = CommonItemBtnOnClick;
                UIEventListener.Get(go.transform.Find("SubBtn").gameObject).onClick = CommonItemSubBtnOnClick;
            }
        }
        // Forces the grid to lay out the newly shown rows immediately instead of waiting for its
        // own update.
        m_CommonGiftGrid.RepositionNow = true;
        m_CommonGiftGrid.Reposition();
    }

    /// <summary>
    /// 更新显示特殊的礼物
    /// </summary>
    public void UpdateSpeciaGift()
    {
        List<GiftBase> specialGiftList = GetSpecialGiftList();
        NGUITools.HideChildren(m_SpecicalGiftGrid, itemRoot02);
        if (specialGiftList.Count > 0)
        {
            for (int i = 0; i < specialGiftList.Count; i++)
            {
                GameObject go = NGUITools.GetChild(m_SpecicalGiftGrid.gameObject, itemRoot02, m_GiftObj);
                GiftItem item = CheckAndAddComp<GiftItem>(go);
                item.SetGiftInfo(specialGiftList[i]);
                // Same drag and click wiring as the common grid, but bound to the special scroll
                // view and the special handlers.
                UIDragScrollView drag = go.GetComponent<UIDragScrollView>();
                if (drag == null)
                {
                    drag = go.AddComponent<UIDragScrollView>();
                }
                drag.scrollView = m_SpecialGiftSrcollView;
                UIEventListener.Get(go).onClick = SpecialItemBtnOnClick;
                UIEventListener.Get(go.transform.Find("SubBtn").gameObject).onClick = SpecialItemSubBtnOnClick;
            }
        }
		m_SpecicalGiftGrid.RepositionNow = true;
		m_SpecicalGiftGrid.Reposition();
    }


    /// <summary>
    /// Maps item id to the number of that item currently selected for sending; common and special
    /// selections are kept apart.
    /// </summary>
    Dictionary<int, int> m_CacheCommonGiftDict = new Dictionary<int, int>();
    Dictionary<int, int> m_CacheSpecicalGiftDict = new Dictionary<int, int>();

     /// <summary>
     /// 获取普通礼物合集
     /// </summary>
     /// <returns></returns>
    List<GiftBase> GetCommonGiftList()
    {
        List<GiftBase> list = new List<GiftBase>();

        // Builds the common list: every common item config that is giftable, is held in the
        // backpack, and is not also listed in the special gift table.
        List<FB_CommonItem> commonItemList = FB_CommonItemProvider.Instance.ListData;          //普通物品
        List<FB_ItemGiftBase> itemGiftBaseList = FB_ItemGiftBaseProvider.Instance.ListData;   //特殊物品
        string pictureIcon = string.Empty;
        for (int i = 0; i < commonItemList.Count; i++)
        {
            pictureIcon = string.Empty;

            FB_CommonItem common = commonItemList[i];
            // When a sex-specific entry exists, the icon follows the player's sex (male icon for
            // MALE, women's icon otherwise); without one the item's own icon is used.
            FB_CommonItemDataAboutSex cIDATDs = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(common.Id);
            if (cIDATDs != null)
            {
                if (GameManager.Instance.PlayerDataPool.AttrData.Sex == (int)Games.ESex.MALE)
                {
                    pictureIcon = cIDATDs.MenIcon;
                }
                else
                {
                    pictureIcon = cIDATDs.WomenIcon;
                }
            }
            else
            {
                pictureIcon = common.Icon;
            }

            bool isSpecicalGift = false;
            // Linear search over the special gift table for every common item, so the cost grows
            // with the product of both table sizes.
            for (int j = 0; j < itemGiftBaseList.Count; j++)                    //特殊物品
            {
                if (itemGiftBaseList[j].Id == common.Id)
                {
                    isSpecicalGift = true;
                    break;
                }
            }

            if (common.CanGift && GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(common.Id) != null && !isSpecicalGift)    //可赠送 && 背包中存在
            {
                GiftBase gift = new GiftBase(pictureIcon, GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(common.Id), common.Id);
                list.Add(gift);
            }
        }

        return list;
    }

    /// <summary>
    /// 获取特殊礼物合集
    /// </summary>
    /// <returns></returns>
    List<GiftBase> GetSpecialGiftList()
    {
        List<GiftBase> list = new List<GiftBase>();

        // Every special gift entry with a matching common item config is listed even when the
        // player owns none. In that case the GiftBase gets a null item, which
        // SpecialItemBtnOnClick later detects.
        List<FB_ItemGiftBase> itemGiftBaseList = FB_ItemGiftBaseProvider.Instance.ListData;
        string pictureIcon = string.Empty;
        for (int k = 0; k < itemGiftBaseList.Count; k++)
        {
            GiftBase glf = null;
            FB_ItemGiftBase itemGiftBase = itemGiftBaseList[k];                                 //GiftBase对应可以赠送的物品
            // Entries without a common item config are skipped entirely and produce no row.
            FB_CommonItem commonItemBase = FB_CommonItemProvider.Instance.GetDataById(itemGiftBase.Id);  //对应的FB_CommonItem
            if (commonItemBase != null)
            {
                pictureIcon = string.Empty;
                FB_CommonItemDataAboutSex cIDATDs = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(itemGiftBase.Id);
                if (cIDATDs != null)
                {
                    if (GameManager.Instance.PlayerDataPool.AttrData.Sex == (int)Games.ESex.MALE)
                    {
                        pictureIcon = cIDATDs.MenIcon;
                    }
                    else
                    {
                        pictureIcon = cIDATDs.WomenIcon;
                    }
                }
                else
                {
                    pictureIcon = commonItemBase.Icon;
                }

                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(itemGiftBase.Id) != null)
                {
                    glf = new GiftBase(pictureIcon, GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(itemGiftBase.Id), itemGiftBase.Id);
                }
                else
                {
                    glf = new GiftBase(pictureIcon, null, itemGiftBase.Id);
                }

                list.Add(glf);
            }
        }
        return list;
    }

    /// <summary>
    /// Sums the selected counts of all common items. For example, {101: 2, 205: 1} gives 3.
    /// </summary>
    int GetCacheCommonGiftCount()
    {
        if (m_CacheCommonGiftDict.Count == 0)
        {
            return 0;
        }

        int count = 0;
        var enumerator = m_CacheCommonGiftDict.GetEnumerator();
        while (enumerator.MoveNext())
        {
            count += enumerator.Current.Value;
        }

        return count;
    }

    /// <summary>
    /// 发送礼物按钮
    /// </summary>
	public void SendGiftBtnOnClick()
    {
        if (m_CommonGiftPanel.activeSelf)
        {
            if (GameManager.gameManager.FriendManager.GetSendItemCount(m_CacheTargetGuid) == 5)   //已达到赠送上限
            {
                MessageTipManager.ShowTips(2718);
                return;
            }
            if (m_CacheCommonGiftDict.Count != 0)
            {

                GameManager.gameManager.FriendManager.SendItem(m_CacheTargetGuid, m_CacheCommonGiftDict);
            }
            else
            {
                MessageTipManager.ShowTips(2717);
            }
        }
        else if (m_SpecialGiftPanel.activeSelf)
        {
            if (m_CacheSpecicalGiftDict.Count != 0)
            {
                // If the message label is empty or still equals client dictionary string 2003187,
                // an empty message is sent; otherwise the label text is sent.
                if (string.IsNullOrEmpty(m_InputLabel.text) || m_InputLabel.text.Equals(StrDictionary.GetClientDictionaryString(2003187)))
                {
                    GameManager.gameManager.FriendManager.SendGift(m_CacheTargetGuid, m_CacheSpecicalGiftDict, "");
                }
                else
                {
                    GameManager.gameManager.FriendManager.SendGift(m_CacheTargetGuid, m_CacheSpecicalGiftDict, m_InputLabel.text);
                }
            }
            else
            {
                MessageTipManager.ShowTips(2721);
            }
        }
    }

    /// <summary>
    /// 选中普通礼物
    /// </summary>
    /// <param name="go"></param>
    public void CommonItemBtnOnClick(GameObject go)
    {
        // Combines the gifts already selected here with those FriendManager reports as sent. For
        // example, 2 sent and 2 selected gives 4, so this click is allowed and the bar shows 5/5;
        // at the next click the total is 5 and tip 2715 appears instead.
        int count = GetCacheCommonGiftCount() + GameManager.gameManager.FriendManager.GetSendItemCount(m_CacheTargetGuid);

        if (count < 5)
        {
            GiftItem item = CheckAndAddComp<GiftItem>(go);
            CItem cItem = item.m_CacheItem;
            // A single item cannot be selected more times than the backpack holds in total across
            // all stacks; reaching that limit shows tip 2713 with the item's name.
            if (item.Count == GetItemCount(cItem))
            {
                string sItemName = cItem.GetName();
                MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2713, sItemName));
                return;
            }
            if (!item.IsSelect)
            {
                item.IsSelect = true;
                item.SelectIcon.SetActive(true);
                item.SubBtn.SetActive(true);
            }
            StringBuilder sb = MyStrBuilder.Get();
            // Count is incremented inside the Append, and the label reads selected/owned, for
            // example 3/25.
            sb.Append(++item.Count).Append("/").Append(GetItemCount(cItem));
            string sCount = sb.ToString();
            MyStrBuilder.Recycle(sb);
            item.CountLabel.text = sCount;


            // The dictionary always holds the row's current count, so re-selecting an item
            // overwrites its previous entry instead of adding a second one.
            if (!m_CacheCommonGiftDict.ContainsKey(cItem.ItemId))
            {
                m_CacheCommonGiftDict.Add(cItem.ItemId, item.Count);
            }
            else
            {
                m_CacheCommonGiftDict[cItem.ItemId] = item.Count;
            }

            m_Bar.value = (count + 1) / 5f;
            StringBuilder barSb = MyStrBuilder.Get();
            barSb.Append(count + 1).Append("/5");
            sCount = barSb.ToString();
            MyStrBuilder.Recycle(barSb);
            m_BarLabel.text = sCount;
        }
        else
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2715));
        }
    }

    /// <summary>
    /// 获取当前物品数量
    /// </summary>
    /// <param name="vItem"></param>
    /// <returns></returns>
    int GetItemCount(CItem vItem)
    {
        // Adds ItemCount across every backpack stack with the same item id. Stacks of 20 and 5
        // give 25.
        int iResult = 0;
        List<CItem> list = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].ItemId == vItem.ItemId)
            {
                iResult += list[i].ItemCount;
            }
        }
        return iResult;
    }

    /// <summary>
    /// 选中普通礼物下拉按钮
    /// </summary>
    /// <param name="go"></param>
    public void CommonItemSubBtnOnClick(GameObject go)
    {
        // The guard uses the combined selected-plus-sent total rather than this row's own count.
        int count = GetCacheCommonGiftCount() + GameManager.gameManager.FriendManager.GetSendItemCount(m_CacheTargetGuid);

        if (count > 0)
        {
            // The handler is bound to the SubBtn child, so the gift row is reached through its
            // parent.
            GiftItem item = CheckAndAddComp<GiftItem>(go.transform.parent.gameObject);
            CItem cItem = item.m_CacheItem;

            int iCount = --item.Count;
            // When the row's count reaches zero, the select icon and the SubBtn are hidden, so
            // this decrement cannot be pressed again on that row.
            if (iCount == 0)
            {
                item.IsSelect = false;
                item.SelectIcon.SetActive(false);
                item.SubBtn.SetActive(false);
            }
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(iCount).Append("/").Append(GetItemCount(cItem));
            string sCount = sb.ToString();
            MyStrBuilder.Recycle(sb);
            item.CountLabel.text = sCount;

            m_CacheCommonGiftDict[cItem.ItemId] = item.Count;

            // The bar drops by one from the combined total. A total of 4 becomes 3, giving 0.6 and
            // "3/5".
            m_Bar.value = (count - 1) / 5f;
            m_BarLabel.text = (count - 1) + "/5";
        }
    }

    /// <summary>
    /// 选中特殊礼物
    /// </summary>
    /// <param name="go"></param>
    public void SpecialItemBtnOnClick(GameObject go)
    {
        GiftItem item = CheckAndAddComp<GiftItem>(go);
        CItem cItem = item.m_CacheItem;

        // A null cached item means the player does not own this special gift. A CItem is built
        // from the row's ItemId child label, and int.Parse throws if that text is not an integer.
        // The row's UIItemCtrl is then stored on PlayerDataPool.ItemCtrl.
        if (cItem == null)
        {
            CItem gotItem = new CItem();
            gotItem.ItemId = int.Parse(go.transform.Find("ItemId").GetComponent<UILabel>().text);
            gotItem.ItemGuid = -1;

            Vector3 uiItemPos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
            uiItemPos.x -= (go.GetComponent<UIWidget>().width / 2);
            uiItemPos.y += (go.GetComponent<UIWidget>().height / 2);

            GameManager.gameManager.PlayerDataPool.ItemCtrl = CheckAndAddComp<UIItemCtrl>(go);
        }
        else
        {
            // For owned special gifts, selection is limited only by the owned count; there is no
            // five-gift cap here.
            if (item.Count == GetItemCount(cItem))
            {
                MessageTipManager.ShowTips(2715);
                return;
            }

            if (!item.IsSelect)
            {
                item.IsSelect = true;
                item.SelectIcon.SetActive(true);
                item.SubBtn.SetActive(true);
            }
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(++item.Count).Append("/").Append(GetItemCount(cItem));
            string sCount = sb.ToString();
            MyStrBuilder.Recycle(sb);
            item.CountLabel.text = sCount;
            
            if (!m_CacheSpecicalGiftDict.ContainsKey(cItem.ItemId))
            {
                m_CacheSpecicalGiftDict.Add(cItem.ItemId, item.Count);
            }
            else
            {
                m_CacheSpecicalGiftDict[cItem.ItemId] = item.Count;
            }
        }
    }

    /// <summary>
    /// 选中特殊礼物下拉按钮
    /// </summary>
    /// <param name="go"></param>
    public void SpecialItemSubBtnOnClick(GameObject go)
    {
        GiftItem item = CheckAndAddComp<GiftItem>(go.transform.parent.gameObject);
        // Returning at zero keeps the row's count and its dictionary entry from going below zero.
        if (item.Count == 0)
        {
            return;
        }

        int count = --item.Count;
        if (count == 0)
        {
            item.IsSelect = false;
            item.SelectIcon.SetActive(false);
            item.SubBtn.SetActive(false);
        }
    
        CItem cItem = item.m_CacheItem;
        // The entry is overwritten with the new count; it stays in the dictionary even when that
        // count is zero.
        m_CacheSpecicalGiftDict[cItem.ItemId] = item.Count;

        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(count).Append("/").Append(GetItemCount(cItem));
        string sCount = sb.ToString();
        MyStrBuilder.Recycle(sb);
        item.CountLabel.text = sCount;
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
	public void CloseBtnOnClick()
    {
        // Clears the selection flags on the friend data first, then swaps back to the friend panel
        // and fires Event_CloseBtnTrue.
        SetAllSelectFalse();
        m_SendGiftPanel.SetActive(false);
        m_FriendPanel.SetActive(true);
        CEventManager.Instance.FireEvent(EEventType.Event_CloseBtnTrue);
    }

    /// <summary>
    /// 关闭时把选中的绘制去掉
    /// </summary>
    public void SetAllSelectFalse()
    {
        // Clears IsSelect on every friend in FriendDict and on every entry of RecentList. These
        // are the data flags, not the row highlights that SetNotSelect clears.
        var enumerator = GameManager.gameManager.FriendManager.FriendDict.GetEnumerator();
        while (enumerator.MoveNext())
        {
            (enumerator.Current.Value as FriendUnit).IsSelect = false;
        }
        List<FriendUnit> recentList = GameManager.gameManager.FriendManager.RecentList;
        for (int i = 0; i < recentList.Count; i++)
        {
            recentList[i].IsSelect = false;
        }
    }

    public void CommomGiftBtnOnClick()
    {
        // m_CommonGiftBtn and m_SpecialGiftBtn serve as active-tab markers. The switch happens
        // only when the special tab is currently active, so clicking the tab already shown does
        // nothing. Selections cached for the other tab are kept.
        if (m_CommonGiftBtn.activeSelf == false && m_SpecialGiftBtn.activeSelf != false)
        {
            m_CommonGiftBtn.SetActive(true);
            m_SpecialGiftBtn.SetActive(false);

            m_CommonGiftPanel.SetActive(true);
            m_SpecialGiftPanel.SetActive(false);
        }
    }

    public void SpecialGiftBtnOnClick()
    {
        // Mirror of CommomGiftBtnOnClick: it switches only when the common tab is currently
        // active.
        if (m_CommonGiftBtn.activeSelf != false && m_SpecialGiftBtn.activeSelf == false)
        {
            m_CommonGiftBtn.SetActive(false);
            m_SpecialGiftBtn.SetActive(true);

            m_CommonGiftPanel.SetActive(false);
            m_SpecialGiftPanel.SetActive(true);
        }
    }
}
