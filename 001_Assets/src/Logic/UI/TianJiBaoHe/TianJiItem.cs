/*
 * Shows one prize row in the box panel's grid. Init fills the row's item icon, name, price and
 * currency sprite from table values. Clicking the row passes it to the owning panel's SelectItem,
 * which toggles its background through SetSelect.
 */
using Games.Item;
using Games.UI;
using Shark;
using UnityEngine;

public class TianJiItem : ComponentBase
{
    UILabel m_ItemName;
    UILabel m_ItemPrice;
    UISprite m_MoneySprite;
    UnityEngine.GameObject m_BgInSelect;
    UnityEngine.GameObject m_BgUnSelect;
    UIItemCtrl m_Item;
    TianJiBoxPanel m_Panel;

    private int m_Index = 0;

    /// <summary>
    /// ItemId and ItemCount read back the CItem built in Init, so they are valid only after a
    /// successful Init.
    /// </summary>
    public int ItemId
    {
        get { return m_Item.Item.ItemId; }
    }

    public int ItemCount
    {
        get { return m_Item.Item.ItemCount; }
    }

    public int Index
    {
        get { return m_Index; }
    }

    void InitInspector()
	{
        var _attributeList = GetAttrList();

        m_ItemName = _attributeList.m_lstLabel[0];
        m_ItemPrice = _attributeList.m_lstLabel[1];
        m_MoneySprite = _attributeList.m_lstSprite[0];

        m_Item = this.CheckAndAddComp<UIItemCtrl>(_attributeList.m_lstGameObj[0]);
        m_BgInSelect = _attributeList.m_lstGameObj[2];
        m_BgUnSelect = _attributeList.m_lstGameObj[3];

        UIEventListener.Get(this.gameObject).onClick = OnClickSelect;
    }

    // Use this for initialization
    public override void Awake()
    {
        this.InitInspector();
        this.OnEnable();
        this.Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        this.OnDisable();
    }

    void Start()
    {
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    /// <summary>
    /// Returns early when the item id has no entry in the common item table, which leaves the
    /// previous index, panel and display unchanged.
    /// </summary>
    public void Init(int index, TianJiBoxPanel panel, int itemId, int itemNumber, int moneyType, int price, int discount)
    {
        var commonItemData = FB_CommonItemProvider.Instance.GetDataById(itemId);
        if (commonItemData == null)
        {
            return;
        }
        m_Index = index;
        m_Panel = panel;

        CItem _item = new CItem();
        _item.ItemId = itemId;
        // The item is shown as bound when it is priced in bound currency.
        _item.BindFlag = (moneyType == (int)MONEYTYPE.BIND_YUANBAO);
        _item.ItemCount = itemNumber;
        m_Item.ChangeItem(_item, Utils.GetBitNumOfItemShowTypeList(17003));
        m_Item.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_Item.SetItemQuality();

        m_ItemName.text = commonItemData.Name;
        m_ItemPrice.text = string.Format("{0}", price);
        m_MoneySprite.spriteName = Utils.GetMoneyIcon((MONEYTYPE)moneyType);

        // Every Init clears the highlight; the panel reapplies the selection afterwards where
        // needed.
        SetSelect(false);
    }

    void OnClickSelect(GameObject go)
    {
        m_Panel.SelectItem(this);
    }

    /// <summary>
    /// Exactly one of the two backgrounds is active at a time.
    /// </summary>
    public void SetSelect(bool select)
    {
        m_BgInSelect.SetActive(select);
        m_BgUnSelect.SetActive(!select);
    }

    public void SetEnabled(bool enable)
    {
    }
}
