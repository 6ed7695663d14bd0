/*
 * Fills one row of the diamond list. Awake binds the row's widgets and takes a large square item
 * control from GameObjPool, which OnPreDestroy returns to the pool. Init shows the diamond with
 * its count, its name in quality colour and a value label. Pressing or releasing the row toggles
 * its selected background.
 */
using System;
using UnityEngine;
using Shark;

public class DiamondTableItem : ComponentBase
{
    public UnityEngine.GameObject m_unSelectedBg;
    public UnityEngine.GameObject m_selectedBg;

    Transform m_ItemRoot;

    public UIItemCtrl m_itemCtrl;
    public UnityEngine.GameObject m_canLevelUpContainer;
    public UnityEngine.GameObject m_canNotLevelUpContainer;
    public UILabel m_levelUpLabel;
    public UILabel m_propertyDescLabel;
    public UIGrid m_grid;
    public Games.Item.CItem item_diamond;
    public UnityEngine.GameObject m_arrow;
    public Games.Item.CItem m_equipInfo;
    public int SlotIndex
    {
        get;
        set;
    }
    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attributeList = this.GetAttrList();

        m_unSelectedBg = attributeList.m_lstGameObj[0];
        m_selectedBg = attributeList.m_lstGameObj[1];
        // m_ItemRoot is the parent under which the pooled item control is created.
        m_ItemRoot = attributeList.m_lstGameObj[2].transform;

        m_canLevelUpContainer = attributeList.m_lstGameObj[3];
        m_canNotLevelUpContainer = attributeList.m_lstGameObj[4];
        m_levelUpLabel = attributeList.m_lstGameObj[5].GetComponent<UILabel>();
        m_propertyDescLabel = attributeList.m_lstGameObj[6].GetComponent<UILabel>();
        m_arrow = attributeList.m_lstGameObj[7];
        // m_grid is taken from the can-not-level-up container, which Init always hides.
        m_grid = this.m_canNotLevelUpContainer.GetComponent<UIGrid>();

		GameObject squareItemBig = CommonItemManager.Instacne.GetCommonItemByCommonItemType (CommonItemType.Square_Big);
        // The control is taken from the pool under the key "SquareItemBig", and the same key is
        // used when OnPreDestroy puts it back.
        m_itemCtrl = GameObjPool.Instance.AddChild<UIItemCtrl>("SquareItemBig",m_ItemRoot,true,squareItemBig);
        UIEventTrigger tUIEventTrigger = this.gameObject.GetComponent<UIEventTrigger>();
        tUIEventTrigger.onPress.Add(new EventDelegate(this.OnDiamondTableItemPress));
        tUIEventTrigger.onRelease.Add(new EventDelegate(this.OnDiamondTableItemRelease));
    }
    public override void OnPreDestroy()
    {
        base.OnPreDestroy();
        // m_itemCtrl?.transform passes null to Put when no control was created.
        GameObjPool.Instance.Put<UIItemCtrl>("SquareItemBig",m_itemCtrl?.transform);
    }
    /// <summary>
    /// Selected is read from the selected background's active state, and the setter keeps the two
    /// backgrounds mutually exclusive.
    /// </summary>
    public bool Selected
    {
        get { return m_selectedBg.gameObject.activeSelf; }
        set
        {
            m_selectedBg.gameObject.SetActive(value);
            m_unSelectedBg.gameObject.SetActive(!value);
        }
    }
    public int DiamondId
    {
        get;
        set;
    }
    /// <summary>
    /// nDiamondId must have a row in the diamond table because that row is used without a null
    /// check. The arrow shows only when bIsLevelUp is true, and cujilianLevel is copied onto the
    /// displayed item.
    /// </summary>
    public void Init(int nDiamondId, int nCount, bool bIsLevelUp, Games.Item.CItem vEquip,int nSlotIndex,int cujilianLevel)
    {
        DiamondId = nDiamondId;
        m_equipInfo = vEquip;
        SlotIndex = nSlotIndex;

        Games.Item.CItem useItem = new Games.Item.CItem();

        m_canLevelUpContainer.SetActive(true);
        m_canNotLevelUpContainer.SetActive(false);
        m_arrow.SetActive(bIsLevelUp);



        Shark.FB_DiamondBase finfo = FB_DiamondBaseProvider.Instance.GetDataById(nDiamondId);
        useItem.ItemId = finfo.Id;
        useItem.ItemCount = nCount;
		useItem.CuiLianLevel = cujilianLevel;
        m_itemCtrl.ChangeItem(useItem,Utils.GetBitNumOfItemShowTypeList(1103));
        m_itemCtrl.SetBtnOnClickNoneBtn();
        m_itemCtrl.SetShowGetWay(false);

        UIManager.SetLabel(m_levelUpLabel, useItem.GetName());

        m_levelUpLabel.color = Utils.GetColorByString(null, true, useItem.GetQuality());
        m_propertyDescLabel.color = new Color(0.35f, 0.65f, 0.91f, 1f);

        // The value label sums Ratio × attribute value over every attribute that has a power row,
        // then rounds with Convert.ToInt32. For example, ratios 0.5 and 2 with values 100 and 30
        // give 50 + 60 = 110. Convert.ToInt32 rounds to nearest, with ties going to even, so 110.5
        // also shows 110.
        float value = 0;
        for (int i = 0; i < finfo.AttributeIDListLength; i++)
        {
            Shark.FB_AttrPowerBase tempInfo = FB_AttrPowerBaseProvider.Instance.GetDataById(finfo.GetAttributeIDList(i));
            if (tempInfo != null)
            {
                value += tempInfo.Ratio * finfo.GetAttributeValueList(i);
            }
        } 
        UIManager.SetLabel(m_propertyDescLabel, StrDictionary.GetClientDictionaryString(1639) + Convert.ToInt32(value));
    }
    public void OnDiamondTableItemPress()
    {
        Selected = true;
    }
    public void OnDiamondTableItemRelease()
    {
        Selected = false;
    }
}
