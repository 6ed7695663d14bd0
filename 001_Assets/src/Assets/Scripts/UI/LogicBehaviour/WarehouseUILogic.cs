/*
 * Shows the warehouse as a slot grid backed by a 110-entry array. m_ShowList holds the items for
 * the current tab (all, equipment or consumables), and ItemWrapScrollViewContent reuses a pool of
 * 35 slot objects, calling OnGotoBack to fill whichever object currently shows a given real index.
 * Warehouse add, delete, resize and sort events, registered in OnEnable, either patch m_ShowList
 * or rebuild it, then refresh the used/capacity label. Double-clicking moves an item between
 * backpack and warehouse through AddOrRemoveWarehouseItem, which pre-checks stacking room before
 * sending a request. Slots past ContainerSize are drawn locked; clicking one opens a panel that
 * totals the per-slot unlock cost and finally sends a capacity request.
 */
using Games.Item;
using Shark;
using System;
using System.Text;
using UnityEngine;
using Games.GlobeDefine;
using System.Collections.Generic;
using System.Linq;

public class WarehouseUILogic : ComponentBase
{
    private UIGrid WarehouseItemList;
    private Transform WarehouseItemListTr;
    private Transform BackPackList;
    private UILabel WarehouseCount;
    private GameObject UnLockPanel;
    private UILabel AddCountLabel;
    private UIItemCtrl AddItemCtrl;
    private UILabel UnLockDesc;
    private ItemWrapScrollViewContent WrapSVContent;
    private GameObject WrapSVContentObj;
    /// <summary>
    /// Display mask passed to ChangeItem for warehouse slots; the initializer is replaced in Awake
    /// by Utils.GetBitNumOfItemShowTypeList.
    /// </summary>
    private int m_warehouseItemBitNum = 1048575;
    private int m_unLockwarehouseItemBitNum = 1048575;
    /// <summary>
    /// Number of pooled slot objects built in Awake, also handed to WrapSVContent.Init as the
    /// visible count.
    /// </summary>
    private const int InitCount = 35;
    /// <summary>
    /// Slot spacing handed to WrapSVContent.Init.
    /// </summary>
    private const int ItemSize = 86;
    /// <summary>
    /// Filtered items by real slot index, packed from 0; a null entry is an empty slot. Its length
    /// (110) also bounds OnGotoBack and CalShowItemCount.
    /// </summary>
    private CItem[] m_ShowList;
    private int CurIndex = 0;
    /// <summary>
    /// Seconds that must pass between sort requests in OnCleanUpBtnClick.
    /// </summary>
    private float CleanUpDuration = 5f;
    private int ClickCount = 0;
    /// <summary>
    /// Time.time of the last accepted sort request; starting at 0, a click in the first 5 seconds
    /// of play time is refused as well.
    /// </summary>
    private float CleanUpTime = 0f;
    private bool isFirst = true;
    /// <summary>
    /// Number of slots to unlock, read from the clicked locked slot's m_ItemId; shared by the
    /// unlock panel, OnUnLockBtnClick, AddBackPack and the slot highlight.
    /// </summary>
    private int m_AddCount;
    private GameObject m_CommonItemPrefab;
    private GameObject m_UnLockItemPrefab;

    /// <summary>
    /// Read from the global player data on every access, so it always reflects the current
    /// warehouse.
    /// </summary>
    private WarehouseData WarehouseData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WarehouseData;
        }
    }

    private CItemContainer BackPack
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.BackPack;
        }
    }

    private Games.LogicObj.Obj_MainPlayer vMainPlayer
    {
        get
        {
            return Singleton<ObjManager>.Instance.MainPlayer;
        }
    }

    /// <summary>
    /// Order matters: InitAtr supplies WrapSVContentObj and the slot prefab, m_ShowList must exist
    /// before CalShowItemCount reads its length, and Init must run before CreateItemObj registers
    /// children with the wrap content.
    /// </summary>
    public override void Awake()
    {
        m_CurType = UIBagCtrl.TabType.WarehouseTab;
        InitAtr();

        m_warehouseItemBitNum = Utils.GetBitNumOfItemShowTypeList(2101);
        m_unLockwarehouseItemBitNum = Utils.GetBitNumOfItemShowTypeList(1502);

        // Same upper limit that OnClickLockedItemToAddCapacity enforces on capacity.
        int nCount = 110;
        m_ShowList = new CItem[nCount];
        WrapSVContent = this.CheckAndAddComp<ItemWrapScrollViewContent>(WrapSVContentObj, true, null);
        // OnGotoBack is passed for both callbacks, so every index change goes through the same
        // fill logic.
        WrapSVContent.Init(ItemSize, nCount, InitCount, OnGotoBack, OnGotoBack);
        // 110 % 5 is 0, so 110 + 10 = 120, clamped back to 110 by the array length.
        CalShowItemCount(nCount);
        CreateItemObj(InitCount);
        OnEnable();
    }

    /// <summary>
    /// Indices must match the order configured in the attribute list; m_lstGameObj[0] is both the
    /// grid and the wrap content host.
    /// </summary>
    void InitAtr()
    {
        AttributeList list = GetAttrList();

        WarehouseItemList = list.m_lstGameObj[0].GetComponent<UIGrid>();
        WarehouseItemListTr = WarehouseItemList.transform;
        WrapSVContentObj = list.m_lstGameObj[0];
        BackPackList = list.m_lstGameObj[1].transform;
        UnLockPanel = list.m_lstGameObj[2];
        AddItemCtrl = this.CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[3], true, null);
        m_CommonItemPrefab = list.m_lstGameObj[5];

        WarehouseCount = list.m_lstLabel[0];
        AddCountLabel = list.m_lstLabel[1];
        UnLockDesc = list.m_lstLabel[2];

        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnUnLockBtnClick));
        list.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCloseUnLockPanelBtnClick));
        list.m_lstUIButton[2].onClick.Add(new EventDelegate(CleanUpBtnOnClick));
    }

    public override void OnEnable()
    {
        // Each registration must be mirrored with the same handler in OnDisable, or the handler
        // stays subscribed after the panel goes away.
        CEventManager.Instance.RegisterEvent<List<long>>(EEventType.Event_WarehouseAddItem, OnAddItem);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_WarehouseDeleteItem, OnDeleteItem);
        CEventManager.Instance.RegisterEvent(EEventType.Event_WarehouseSizeChange, ResetWareHouse);

        // 整理仓库
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SortItemBag, OnCleanUpItem);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<long>>(EEventType.Event_WarehouseAddItem, OnAddItem);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_WarehouseDeleteItem, OnDeleteItem);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_WarehouseSizeChange, ResetWareHouse);

        // 整理仓库
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SortItemBag, OnCleanUpItem);
    }

    public override bool OnComponentShow()
    {
        return true;
    }

    public override bool OnComponentHide()
    {
        return true;
    }

    /// <summary>
    /// Unregisters the event handlers even when the object is destroyed while still enabled.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    public void OnUnLockWarehouseBtnClick()
    {
        //不再手动加仓库容量了
    }

    /// <summary>
    /// Moves the double-clicked item to the other side. The container handed on is the destination,
    /// whose free space AddOrRemoveWarehouseItem checks.
    /// </summary>
    public void OnWarehouseItemDoubleClick(GameObject go)
    {
        CItem itemData = null;
        UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(go, true, null);
        if (itemCtrl != null)
        {
            itemData = itemCtrl.Item;
        }

        if (itemData == null)
        {
            return;
        }

        bool bAdd = true;
        CItemContainer container = WarehouseData.WarehouseList;
        // A grandparent equal to the warehouse grid means the item is shown in the warehouse, so
        // it goes back to the backpack and bAdd becomes false.
        if (go.transform.parent.parent == WarehouseItemListTr)
        {
            container = BackPack;
            bAdd = false;
        }

        if (container == null)
        {
            return;
        }

        AddOrRemoveWarehouseItem(container, itemData, bAdd);
    }

    public void OnCleanUpBtnClick()
    {
        // 整理仓库
        if (Time.time - CleanUpTime < CleanUpDuration)
        {
            MessageTipManager.ShowTips(2132);
            return;
        }
        // Only requests the sort; the list is rebuilt when Event_SortItemBag reaches
        // OnCleanUpItem.
        Singleton<ObjManager>.Instance.MainPlayer.SortItem(CurIndex, false, true);
        CleanUpTime = Time.time;
    }

    /// <summary>
    /// Patches m_ShowList for each added guid without a full rebuild; guids no longer in the
    /// warehouse are skipped, and if no match and no empty slot exists the item is not displayed.
    /// </summary>
    void OnAddItem(List<long> list)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            CItem item = WarehouseData.WarehouseList.GetItemByGuid(list[i]);
            if (item == null)
            {
                continue;
            }

            int replaceIndex = -1;
            int addIndex = -1;
            // A match stops the scan and takes priority over an earlier gap: for [A, null, B] and
            // incoming B, addIndex becomes 1 but replaceIndex 2 wins, so B is not shown twice.
            for (int j = 0; j < m_ShowList.Length; ++j)
            {
                if (m_ShowList[j] != null && m_ShowList[j].ItemGuid == item.ItemGuid)
                {
                    replaceIndex = j;
                    break;
                }
                else if (m_ShowList[j] == null && addIndex < 0)
                {
                    addIndex = j;
                }
            }

            // The current tab filters what gets inserted: the all tab takes anything, the
            // equipment tab only IsEquipMent items, any other tab only IsConsumble items.
            if (m_CurType == UIBagCtrl.TabType.WarehouseTab)
            {
                if (replaceIndex >= 0)
                {
                    m_ShowList[replaceIndex] = item;
                    // Hands the changed index to the wrap content so the pooled object showing it
                    // can refresh.
                    WrapSVContent.WrapRealIndex(replaceIndex);
                }
                else if (addIndex >= 0)
                {
                    m_ShowList[addIndex] = item;
                    WrapSVContent.WrapRealIndex(addIndex);
                }
            }
            else if (m_CurType == UIBagCtrl.TabType.WareHouseEquipTab)
            {
                if (item.IsEquipMent())
                {
                    if (replaceIndex >= 0)
                    {
                        m_ShowList[replaceIndex] = item;
                        WrapSVContent.WrapRealIndex(replaceIndex);
                    }
                    else if (addIndex >= 0)
                    {
                        m_ShowList[addIndex] = item;
						WrapSVContent.WrapRealIndex(addIndex);
                    }
                }
            }
            else
            {
                if (item.IsConsumble())
                {
                    if (replaceIndex >= 0)
                    {
                        m_ShowList[replaceIndex] = item;
                        WrapSVContent.WrapRealIndex(replaceIndex);
                    }
                    else if (addIndex >= 0)
                    {
                        m_ShowList[addIndex] = item;
                        WrapSVContent.WrapRealIndex(addIndex);
                    }
                }
            }
        }
        UpdateWareHouseSize();
    }

    /// <summary>
    /// Gives the matching slot whatever GetItemByGuid returns now: null empties it, a still-present
    /// item redraws it. The gap is not compacted until ResetWareHouse rebuilds the list.
    /// </summary>
    void OnDeleteItem(long lGuid)
    {
        CItem item = WarehouseData.WarehouseList.GetItemByGuid(lGuid);
        for (int i = 0; i < m_ShowList.Length; ++i)
        {
            if (m_ShowList[i] != null && m_ShowList[i].ItemGuid == lGuid)
            {
                m_ShowList[i] = item;
                WrapSVContent.WrapRealIndex(i);
                break;
            }
        }

        // Clears the shared selection so the next OnItemClick does not call SetSelect(false) on a
        // control that held the deleted item.
        GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
        UpdateWareHouseSize();
    }

    /// <summary>
    /// Writes "used/capacity", e.g. 12 items in 40 slots gives "12/40"; the pooled StringBuilder is
    /// recycled before the label is set.
    /// </summary>
    void UpdateWareHouseSize()
    {
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(WarehouseData.WarehouseList.GetItemCount());
        sb.Append("/");
        sb.Append(WarehouseData.WarehouseList.ContainerSize);
        string temp = sb.ToString();
        MyStrBuilder.Recycle(sb);
        UIManager.SetLabel(WarehouseCount, temp);
    }

    /// <summary>
    /// Full refresh used by size changes, sorting and tab switches: refilter, scroll back to the
    /// first index, then update the count.
    /// </summary>
    void ResetWareHouse()
    {
        CalShowArrayList(m_CurType);
        WrapSVContent.ResetPosition(0);
        UpdateWareHouseSize();
    }

    public void ShowAllWareHouseItems()
    {
        m_CurType = UIBagCtrl.TabType.WarehouseTab;
        ResetWareHouse();
    }

    public void ShowWareHouseEquipments()
    {
        m_CurType = UIBagCtrl.TabType.WareHouseEquipTab;
        ResetWareHouse();
    }

    public void ShowWareHouseConsum()
    {
        m_CurType = UIBagCtrl.TabType.WareHouseConsumTab;
        ResetWareHouse();
    }

    void SetItemListDoubleClick(bool bActive)
    {
    }



    /// <summary>
    /// Moves the selection to the clicked slot and opens a tip beside it. Empty slots are ignored
    /// and leave the previous selection cleared.
    /// </summary>
    public void OnItemClick(GameObject go)
    {
        if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
        }

        UIItemCtrl newItem = this.CheckAndAddComp<UIItemCtrl>(go, true, null);
        if (newItem == null)
        {
            return;
        }

        if (newItem.Item == null)
        {
            return;
        }

        newItem.SetSelect(true);
        GameManager.gameManager.PlayerDataPool.ItemCtrl = newItem;

        bool bIsLeft = true;
        // Converted into UIRoot space, where x > 0 is the right half; there the anchor moves half
        // an icon left and bIsLeft is false. Example: x = 200, icon width 80 gives 160.
        Vector3 itemPos = UIRoot.list[0].transform.InverseTransformPoint(newItem.transform.position);
        if (itemPos.x > 0)
        {
            itemPos.x -= newItem.m_QualityIcon.width / 2;
            bIsLeft = false;
        }
        else
        {
            itemPos.x += newItem.m_QualityIcon.width / 2;
        }
        // Raises the anchor by half the icon height so the tip lines up with the icon's top edge.
        itemPos.y += newItem.m_QualityIcon.height / 2;
        List<CItem> listItem = GameManager.gameManager.PlayerDataPool.WarehouseData.WarehouseList.ItemList;
        bool bIn = false;
        List<WarehouseBtnType> tips = new List<WarehouseBtnType>();
        // Finding the guid in the warehouse means the tip offers Remove; otherwise the item is in
        // the backpack and the tip offers Add.
        for (int i = 0; i < listItem.Count; ++i)
        {
            if (newItem.Item.ItemGuid == listItem[i].ItemGuid)
            {
                bIn = true;
                break;
            }
        }
        if (bIn)
        {
            tips.Add(WarehouseBtnType.ID_Warehouse_OnRemove);
        }
        else
        {
            tips.Add(WarehouseBtnType.ID_Warehouse_OnAdd);
        }
        // Items without an equipment attribute table use the common item tip; the rest use the
        // equipment tip.
        if (newItem.Item.GetEquipAttrTab == null)
        {
            Singleton<TipsManager>.Instance.ShowCommonItemTips(newItem.Item, bIsLeft, itemPos, true, true, true, tips);
        }
        else
        {
            Singleton<TipsManager>.Instance.ShowCommonEquipTips(itemPos, bIsLeft, newItem.Item, true, true, tips);
        }
    }

    /// <summary>
    /// Static pre-check before asking the server to move an item into (bAdd) or out of the
    /// warehouse. Container is the destination; nothing local changes, and only the guid is sent.
    /// </summary>
    public static void AddOrRemoveWarehouseItem(CItemContainer Container, CItem vItem, bool bAdd)
    {
        if (vItem.GetCommonItemTab == null)
        {
            return;
        }

        if (!vItem.GetCommonItemTab.CanWarehouse)
        {
            MessageTipManager.ShowTips(82002);
            return;
        }

        // Equipment is treated as never stacking, so it needs a free slot in the destination
        // before the merge scan.
        if (vItem.IsEquipMent() && Container.GetCanContainerSize() <= 0)
        {
            MessageTipManager.ShowTips(bAdd ? 82000 : 82001);
            return;
        }

        List<CItem> list = Container.ItemList;
        int count = vItem.ItemCount;
        bool bCanMergeItem = false;
        int i;
        // Subtracts each mergeable stack's free room from the moving count. Example: 30 items,
        // MaxStackSize 99, stacks of 80 and 90: 30-19 = 11, then 11-9 = 2, still above 0, so a
        // free slot is required.
        for (i = 0; i < list.Count; ++i)
        {
            if (ItemTool.CanMergeItem(list[i], vItem))
            {
                count -= vItem.GetCommonItemTab.MaxStackSize - list[i].ItemCount;
                if (count <= 0)
                {
                    bCanMergeItem = true;
                    break;
                }
            }
        }

        // 背包或者仓库已满
        if (!bCanMergeItem && Container.GetCanContainerSize() <= 0)
        {
            MessageTipManager.ShowTips(bAdd ? 82000 : 82001);
            return;
        }

        if (bAdd)
        {
            CG_RequestAddItemToWarehouse req = new CG_RequestAddItemToWarehouse();
            req.ItemGuid = vItem.ItemGuid;
            NetworkSystem.Instance.SendMessage(req);
        }
        else
        {
            CG_RequestDeleteItemFromWarehouse req = new CG_RequestDeleteItemFromWarehouse();
            req.ItemGuid = vItem.ItemGuid;
            NetworkSystem.Instance.SendMessage(req);
        }
    }

    void OnTidyWarehouse()
    {
    }

    /// <summary>
    /// The index argument is ignored; any sort event rebuilds the current tab from index 0.
    /// </summary>
    void OnCleanUpItem(int nWarehouseIndex)
    {
        ResetWareHouse();
    }

    #region 金钱解锁仓库
    /// <summary>
    /// Reads m_ItemId from the BagItem that owns the clicked lock sprite. For locked slots
    /// OnGotoBack stores the 1-based distance past capacity, so the third locked slot yields 3.
    /// Returns -1 when no BagItem is found.
    /// </summary>
    int GetLockItemCount(GameObject go)
    {
        BagItem item = this.CheckAndAddComp<BagItem>(go.transform.parent.gameObject, true, null);
        if (item == null)
        {
            return -1;
        }
        return item.m_ItemId;
    }

    /// <summary>
    /// Example: ContainerSize 40, clicking the locked slot at real index 42 gives m_AddCount 3; 40
    /// + 3 ≤ 110, so three slots are highlighted and the panel opens.
    /// </summary>
    public void OnClickLockedItemToAddCapacity(GameObject go)
    {
        m_AddCount = GetLockItemCount(go);
        if (m_AddCount <= 0)
        {
            return;
        }

        // 如果增加后的值大于仓库上限则直接return
        if (m_AddCount + WarehouseData.WarehouseList.ContainerSize > 110)
        {
            return;
        }
        SetLockItemSelect(true, m_AddCount);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ShowUnLockPanel();
    }

    /// <summary>
    /// Sums the unlock cost of the next m_AddCount slots and shows it against the owned count of
    /// the unlock item.
    /// </summary>
    void ShowUnLockPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIAnimationUtil.AddPopUIAnimation(2, UnLockPanel, false, null, null);
        UIManager.SetLabel(AddCountLabel, m_AddCount.ToString());

        int sum = 0;
        int unLockedCapacity = GameManager.gameManager.PlayerDataPool.WarehouseSizeUnLocked;
        // Covers slots unlockedCapacity+1 through unlockedCapacity+m_AddCount. Example: 5 already
        // unlocked and m_AddCount 3 reads config ids 1006, 1007 and 1008; missing rows add
        // nothing.
        for (int i = unLockedCapacity + 1; i < unLockedCapacity + (m_AddCount + 1); ++i)
        {
            int id = 1000 + i;
            var PackageUnlockCfg = FB_PackageUnlockProvider.Instance.GetDataById(id);
            if (PackageUnlockCfg != null)
            {
                sum += PackageUnlockCfg.ItemNum;
            }
        }

        CItem ItemData = AddItemCtrl.Item;
        if (ItemData == null)
        {
            ItemData = new CItem();
        }
        // The reused CItem is reset before its id changes so nothing from the previous item
        // carries over.
        ItemData.CleanUp();
        // Requires at least one unlock config row: Enumerable.First throws on an empty list.
        ItemData.ItemId = FB_PackageUnlockProvider.Instance.ListData.First().ItemID;
        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemData.ItemId);
        AddItemCtrl.ChangeItem(ItemData, m_unLockwarehouseItemBitNum);
        AddItemCtrl.SetBtnOnClickNoneBtn();
        StringBuilder sb = MyStrBuilder.Get();
        // Example: owning 2 of 5 needed gives "2/5" with the 2 wrapped in UINeedGoldColor[1]; with
        // enough items the number is plain.
        if (itemCount < sum)
        {
            sb.Append(ChatTool.SetTextColor(ColorManager.UINeedGoldColor[1], itemCount.ToString()));
        }
        else
        {
            sb.Append(itemCount);
        }
        sb.Append("/");
        sb.Append(sum);
        string temp = sb.ToString();
        MyStrBuilder.Recycle(sb);

        AddItemCtrl.SetCountLabel(temp);
        var data = FB_CommonItemProvider.Instance.GetDataById(ItemData.ItemId);
        if (data != null)
        {
            UIManager.SetLabel(UnLockDesc, StrDictionary.GetClientDictionaryString(11655, data.Name));
        }
    }

    /// <summary>
    /// Also used after an unlock request, so closing always clears the locked-slot highlight.
    /// </summary>
    public void OnCloseUnLockPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UnLockPanel.SetActive(false);
        CloseLockItemSelect();
    }

    void CleanUpBtnOnClick()
    {
    }

    /// <summary>
    /// Recomputes the same sum as ShowUnLockPanel and keeps the first config row found in range as
    /// price source. If no row exists it returns with the panel still open.
    /// </summary>
    public void OnUnLockBtnClick()
    {
        FB_PackageUnlock PackageUnlockCfg = null;
        int sum = 0;
        int unLockedCapacity = GameManager.gameManager.PlayerDataPool.WarehouseSizeUnLocked;
        for (int i = unLockedCapacity + 1; i < unLockedCapacity + (m_AddCount + 1); ++i)
        {
            FB_PackageUnlock temp = FB_PackageUnlockProvider.Instance.GetDataById(i + 1000);
            if (temp != null)
            {
                sum += temp.ItemNum;
                if (PackageUnlockCfg == null)
                {
                    PackageUnlockCfg = temp;
                }
            }
        }

        if (PackageUnlockCfg == null)
        {
            return;
        }
        int property = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(PackageUnlockCfg.ItemID);
        if (property < sum)
        {
            // Shortfall is priced per missing item: needing 5 and owning 2 costs 3 * RequireValue.
            // OK in the box calls AddBackPack; cancel or close only clears the highlight.
            int cost = (sum - property) * PackageUnlockCfg.RequireValue;
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(11623, m_AddCount, cost),
            null, AddBackPack, CloseLockItemSelect, NGUIText.Alignment.Center, closeClick: CloseLockItemSelect);
        }
        else
        {
            AddBackPack();
        }
        // Runs in both branches, so the panel closes at once and any confirmation box stays up on
        // its own.
        OnCloseUnLockPanelBtnClick();
    }

    /// <summary>
    /// Final step of the unlock: re-checks that money covers any item shortfall, then asks the
    /// server for m_AddCount more warehouse slots.
    /// </summary>
    void AddBackPack()
    {
        CloseLockItemSelect();

        int sum = 0;
        int unLockedCapacity = GameManager.gameManager.PlayerDataPool.WarehouseSizeUnLocked;
        for (int i = unLockedCapacity + 1; i < unLockedCapacity + (m_AddCount + 1); ++i)
        {
            FB_PackageUnlock temp = FB_PackageUnlockProvider.Instance.GetDataById(i + 1000);
            if (temp != null)
            {
                sum += temp.ItemNum;
            }
        }

        // Prices with the first config row overall, and the money type comes from its RequireType.
        FB_PackageUnlock packageUnlockCfg = FB_PackageUnlockProvider.Instance.ListData.First();
        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(packageUnlockCfg.ItemID);
        if (itemCount < sum)
        {
            int balance = (sum - itemCount) * packageUnlockCfg.RequireValue;
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(packageUnlockCfg.RequireType) < balance)
            {
                // Not enough money: UI 281 opens instead and no request is sent.
                UIManager.ShowUI(281, null);
                return;
            }
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22009);
        CG_Add_BackPack_Capacity req = new CG_Add_BackPack_Capacity();
        req.add_count = m_AddCount;
        // IsWarehouse set to true targets the warehouse rather than the backpack with the same
        // capacity message.
        req.IsWarehouse = true;
        NetworkSystem.Instance.SendMessage(req);
    }
    #endregion 按金钱解锁仓库

    /// <summary>
    /// Public because it is passed as the cancel and close callback of the confirmation box.
    /// </summary>
    public void CloseLockItemSelect()
    {
        SetLockItemSelect(false, m_AddCount);
    }

    /// <summary>
    /// Only slots whose unlock sprite is active are touched; those with m_ItemId ≤ count are
    /// selected. Example: count 3 highlights locked slots 1, 2 and 3.
    /// </summary>
    void SetLockItemSelect(bool select, int count)
    {
        for (int i = 0; i < WarehouseItemListTr.childCount; ++i)
        {
            BagItem item = this.CheckAndAddComp<BagItem>(WarehouseItemListTr.GetChild(i).gameObject, true, null);

            if (item.m_UnlockSp.activeSelf)
            {
                item.SetSelect(select && count >= item.m_ItemId);
            }
        }
    }

    /// <summary>
    /// Current tab filter, read by OnAddItem and ResetWareHouse and changed by the Show* methods.
    /// </summary>
    UIBagCtrl.TabType m_CurType = UIBagCtrl.TabType.WarehouseTab;
    private Transform[] UnlockList;
    /// <summary>
    /// Builds the pooled slot objects under the grid, named by pool position, with a reset
    /// transform, empty contents and click, double-click and lock-click handlers wired.
    /// </summary>
    private void CreateItemObj(int nCount)
    {
        for (int i = 0; i < nCount; i++)
        {
            GameObject go = GameObject.Instantiate(m_CommonItemPrefab);
            go.name = i.ToString();
            go.transform.parent = WarehouseItemListTr;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            BagItem item = this.CheckAndAddComp<BagItem>(go, true, null);
            item.InitItem();
            item.m_ItemCtrl.SetDoubleClick(OnWarehouseItemDoubleClick, OnItemClick);
            item.m_ItemCtrl.ChangeItem(null, m_warehouseItemBitNum);
            item.SetRootObjActive(true);
            UIEventListener.Get(item.m_UnlockSp).onClick = OnClickLockedItemToAddCapacity;
        }
        // Registers the new children with the wrap content, so it must follow the instantiation
        // loop.
        WrapSVContent.CalChild(WarehouseItemListTr);
    }

    /// <summary>
    /// Fills the pooled object for one real index. Example with ContainerSize 40: index 39 shows
    /// its item with m_ItemId 1039; index 40 becomes locked slot 1 and index 42 locked slot 3.
    /// </summary>
    void OnGotoBack(int nRealIndex, GameObject go)
    {
        if (nRealIndex >= 0 && nRealIndex < m_ShowList.Length)
        {
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            BagItem item = this.CheckAndAddComp<BagItem>(go, true, null);
            if (item == null)
            {
                return;
            }
            CItem m_itemData = m_ShowList[nRealIndex];
            // Usable slots show m_ShowList's entry, where null draws an empty slot.
            if (nRealIndex < WarehouseData.WarehouseList.ContainerSize)
            {
                item.SetUnlock(false);
                item.m_ItemCtrl.ChangeItem(m_itemData, m_warehouseItemBitNum);
                item.m_ItemId = nRealIndex + 1000;
                
            }
            else
            {
                item.m_ItemId = nRealIndex - WarehouseData.WarehouseList.ContainerSize + 1;
                item.SetUnlock(true);
            }
            return;
        }

        // Reached only for indices outside 0..109; among those only indices at or above capacity
        // are hidden.
        if (nRealIndex >= WarehouseData.WarehouseList.ContainerSize)
            go.SetActive(false);
    }

    /// <summary>
    /// Adds 10 minus the remainder mod 5, giving a multiple of 5 at least 6 above the input, then
    /// clamps to the array. Example: 37 gives 45; 110 gives 120, clamped to 110.
    /// </summary>
    void CalShowItemCount(int nShowCount)
    {
        int nTmp = nShowCount;
        int lastNum = nTmp % 5;
        nTmp += 10 - lastNum;

        nTmp = Math.Min(m_ShowList.Length, nTmp);

        WrapSVContent.SetTotalSize(nTmp);
    }

    /// <summary>
    /// Clears m_ShowList and copies the matching warehouse items into it packed from index 0, so
    /// gaps left by OnDeleteItem disappear. Assumes the warehouse list has no more than
    /// m_ShowList.Length items.
    /// </summary>
    void CalShowArrayList(UIBagCtrl.TabType type = UIBagCtrl.TabType.WarehouseTab)
    {
        System.Array.Clear(m_ShowList, 0, m_ShowList.Length);

        List<CItem> list = WarehouseData.WarehouseList.ItemList;
        for (int i = 0, realIndex = 0; i < list.Count; i++)
        {
            if (type == UIBagCtrl.TabType.WareHouseEquipTab)
            {
                if (!list[i].IsEquipMent())
                {
                    continue;
                }
            }
            else if (type == UIBagCtrl.TabType.WareHouseConsumTab)
            {
                if (!list[i].IsConsumble())
                {
                    continue;
                }
            }

            // realIndex advances only for kept items: with the equipment tab and only items 0 and
            // 2 qualifying, they land at 0 and 1.
            m_ShowList[realIndex] = list[i];
            realIndex++;
        }
    }

    void SetUnlockCount()
    {
        UnlockList = new Transform[50];
    }
}
