/*
 * Handles one guild warehouse slot: it takes its item control, selection sprite and starting id,
 * guid and index from the AttributeList on its own object, then shows or clears an item through
 * UIItemCtrl.
 */
using Games.Item;
using UnityEngine;

public class GuildWarehouseItem : ComponentBase
{
    public UIItemCtrl m_ItemCtrl;

    public int nItemId;
    public long lItemGuid;
    public CItem vItem;
    public GameObject m_SelectSprite;

    private int nNeedMoney = 1000;

    public int nIndex = -1;
    private int m_BitNum;
    /// <summary>
    /// Order matters: object 0 is the item control and object 1 the select sprite, while ints 0 to
    /// 2 are the id, guid and index.
    /// </summary>
    public override void Awake()
    {
        var attributeList = transform.GetComponent<AttributeList>();
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(attributeList.m_lstGameObj[0], true, null);
        m_SelectSprite = attributeList.m_lstGameObj[1];

        nItemId = attributeList.m_lstIntValue[0];
        lItemGuid = attributeList.m_lstIntValue[1];
        nIndex = attributeList.m_lstIntValue[2];

        m_BitNum = Utils.GetBitNumOfItemShowTypeList(4703);
        m_ItemCtrl.ChangeItem(null, m_BitNum);
    }

    /// <summary>
    /// Empties the slot, leaving no item, no selection, index -1 and cost 0; the other overloads
    /// set the cost back to 1000.
    /// </summary>
    public void Init()
    {
        nNeedMoney = 0;
        vItem = null;
        m_ItemCtrl.ChangeItem(vItem, m_BitNum);
        m_SelectSprite.SetActive(false);
        nIndex = -1;
    }

    public void Init(int ItemId, long EquipGuid, int Index)
    {
        nNeedMoney = 1000;
        CItem item = new CItem();
        item.ItemId = ItemId;
        item.ItemGuid = EquipGuid;
        nItemId = ItemId;
        lItemGuid = EquipGuid;
        vItem = item;
        m_ItemCtrl.ChangeItem(item, m_BitNum);
        nIndex = Index;
    }

    public void Init(CItem Item, int Index)
    {
        nNeedMoney = 1000;
        vItem = Item;
        m_ItemCtrl.ChangeItem(Item, m_BitNum);
        nIndex = Index;
    }
}
