/*
 * One owned equipment item in a selectable list. Init stores the CItem, draws it with display bits
 * from row 1002, and sets the name from the common item table. Press highlights the entry with a
 * sound and release clears the highlight.
 */
using UnityEngine;
using Shark;
using Games.Item;

// 装备强化合成管理脚本
public class EquipTableItem : ComponentBase
{
    GameObject m_unSelectedBg;       //未选中的背景
    GameObject m_selectedBg;         //选中的背景
    UIItemCtrl m_itemCtrl;           //装备Icon
    UILabel m_nameLabel;             //装备名称
    public CItem m_equipInfo;        // 装备信息

    public override void Awake()
    {
        SetAttributes();
    }

    void SetAttributes()
    {
        AttributeList attrList  = GetAttrList();

        // Index order here: 0 unselected background, 1 selected background, 2 icon, 3 name label.
        m_unSelectedBg          = attrList.m_lstGameObj[0];
        m_selectedBg            = attrList.m_lstGameObj[1];
        m_nameLabel             = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_itemCtrl              = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[2]);

        UIEventTrigger trigger  = this.gameObject.GetComponent<UIEventTrigger>();
        trigger.onPress.Add(new EventDelegate(OnTableItemPress));      //装备点 PRESS事件
        trigger.onRelease.Add(new EventDelegate(OnTableItemRelease));  //装备点 RELEASE事件
    }

    public bool Selected 
    { 
        // The backgrounds are kept mutually exclusive, and the getter reflects only the selected
        // one.
        get { return m_selectedBg.gameObject.activeSelf; } 
        set 
        { 
            m_selectedBg.gameObject.SetActive(value);
            m_unSelectedBg.gameObject.SetActive(!value);
        } 
    }

    //PRESS事件设为装备点选中状态
    public void OnTableItemPress ()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        Selected = true;
    }

    //RELEASE事件设为装备点 不可选中
    public void OnTableItemRelease()
    {
        Selected = false;
    }

    public void Init(CItem vCItem)
    {
        m_equipInfo = vCItem;
        m_itemCtrl.ChangeItem( vCItem, Utils.GetBitNumOfItemShowTypeList(1002) );
        m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();//可点击查看物品信息,不通过物品获取路径打开panel
        // If the item id has no table entry, the name label keeps its previous text while the icon
        // is still updated.
        FB_CommonItem com = FB_CommonItemProvider.Instance.GetDataById(vCItem.ItemId);
        if (com != null)
        {
            m_nameLabel.text = com.Name;
        }
    }

}
