/*
 * Shows one reward slot that holds two alternative views: a generic item view and a view for items
 * of class ZhanJiaEquip. Each Init call turns on exactly one of them. Awake caches both
 * controllers and the bit number before Init can run, and Init then picks the view from the item's
 * class.
 */
using UnityEngine;
using Shark;
using Games.Item;

internal class PaintShowItem : ComponentBase
{
    private UIItemCtrl m_ItemCtrl;
    private ZhanJiaItemCtrl zhanJiaItemCtrl;
    private GameObject m_PlayEffect;
    private int m_BitNum;

    public override void Awake()
    {
        // Computed once here and passed to every generic ChangeItem call in Init.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6305);
        m_PlayEffect = transform.Find("Effect").gameObject;
        AttributeList attrList = transform.GetComponent<AttributeList>();
        // The AttributeList order is fixed: entry 0 is the generic item view and entry 1 is the
        // ZhanJiaEquip view.
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);
        zhanJiaItemCtrl = this.CheckAndAddComp<ZhanJiaItemCtrl>(attrList.m_lstGameObj[1]);
    }

    public override void OnDestroy()
    {
        m_ItemCtrl = null;
        zhanJiaItemCtrl = null;
        m_PlayEffect = null;
    }

    /// <summary>
    /// 初始化item
    /// </summary>
    public void Init(int nItemId, int nCount)
    {
        if (ItemTool.GetItemClass(nItemId) == EItemClass.ZhanJiaEquip)
        {
            var zhanJiaEquip = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(nItemId);
            // With no equip table row, Init returns before touching either view, so both keep
            // whatever active state an earlier Init left.
            if (zhanJiaEquip == null)
            {
                return;
            }
            // The equip view is built only from the id and the table row's Component.
            SMDShenWangEquip shenwangItem = new SMDShenWangEquip();
            shenwangItem.TabId = nItemId;
            shenwangItem.Component = zhanJiaEquip.Component;
            zhanJiaItemCtrl.IsShowBtn(false);
            zhanJiaItemCtrl.IsEquiped(false);
            zhanJiaItemCtrl.IsShowCombat(false);
            zhanJiaItemCtrl.SetItem(shenwangItem);
            zhanJiaItemCtrl.SetNoneBtnOnClick();
            zhanJiaItemCtrl.gameObject.SetActive(true);
            m_ItemCtrl.gameObject.SetActive(false);
        }
        else
        {
            // The generic view gets both id and count, formatted with the cached bit number.
            CItem item = new CItem();
            item.ItemId = nItemId;
            item.ItemCount = nCount;
            m_ItemCtrl.ChangeItem(item, m_BitNum);
            m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            zhanJiaItemCtrl.gameObject.SetActive(false);
            m_ItemCtrl.gameObject.SetActive(true);
        }
    }
}
