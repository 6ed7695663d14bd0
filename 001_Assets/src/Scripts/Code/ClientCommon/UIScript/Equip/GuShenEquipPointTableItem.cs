/*
 * Variant of the equipment-point list entry built on GuShenItemCtrl, with recipe data kept in
 * m_ComBase. Awake binds children by fixed index and registers press and release handlers. As a
 * result, the selected background shows only while the entry is held, with a sound on release.
 * SetBtnOnClick makes the icon's UIButton call the icon control's own click handler.
 */
using UnityEngine;
using Shark;
using Games.Item;

// 自动分配装备点Item控件
public class GuShenEquipPointTableItem : ComponentBase
{
    public GameObject m_selectedBg;                 // 选中背景
    public UILabel m_selectedNameLabel;             // 装备点名
    public GuShenItemCtrl m_itemCtrl;                   // 装备Icon
    public FB_OldGodItemBase m_guShenItem;              // 传奇装备实体
    public FB_ItemCompoundBase m_ComBase;                // 合成数据
    public GameObject m_Tuijian;                    // 推荐
    public int EquipId;                             // 装备id, 图标设置


    /// <summary>
    /// 用于记录原装备的ItemCompoundBase id
    /// </summary>
    public int ItemCompoundBaseId { get; set; }

    public override void Awake()
    {
        SetAttributes();
    }

    void SetAttributes()
    {
        AttributeList attrList = GetAttrList();

        m_selectedBg = attrList.m_lstGameObj[0];
        // Indices 1 and 3 are skipped. Entry 5 is optional; when it is absent m_Tuijian stays null
        // and SetTuiJianActive does nothing.
        m_selectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_itemCtrl = CheckAndAddComp<GuShenItemCtrl>(attrList.m_lstGameObj[4]);

        // 标记
        if (attrList.m_lstGameObj.Count > 5 && attrList.m_lstGameObj[5] != null)
        {
            m_Tuijian = attrList.m_lstGameObj[5];
        }

        // A UIEventTrigger must be on this object; handlers are appended each time this runs.
        UIEventTrigger trigger = this.gameObject.GetComponent<UIEventTrigger>();
        trigger.onPress.Add(new EventDelegate(OnEquipPointPress));          // 装备点 Press 事件
        trigger.onRelease.Add(new EventDelegate(OnEquipPointRelease));      // ...     Release ...
    }

    public int EquipPoint { get; set; }

    // 装备点选中状态
    public bool Selected
    {
        get
        {
            // Selection is read straight from the background's active flag.
            return m_selectedBg.activeSelf;
        }
        set
        {
            m_selectedBg.SetActive(value);
        }
    }

    public void SetBtnOnClick()
    {
        // Clearing first leaves exactly one handler on the button, replacing any earlier binding.
        // Without a UIButton nothing changes.
        UIButton button = m_itemCtrl.gameObject.GetComponent<UIButton>();
        if (null != button)
        {
            button.onClick.Clear();
            button.onClick.Add(new EventDelegate(m_itemCtrl.OnBtnOnClick));
        }
    }
    // 设置装备点被命名
    public void SetName(string sName)
    {
        m_selectedNameLabel.text = sName;
    }

    // 装备点 Press 事件
    public void OnEquipPointPress()
    {
        Selected = true;
    }

    public void SetTuiJianActive(bool isActive)
    {
        if (m_Tuijian != null)
        {
            m_Tuijian.SetActive(isActive);
        }
    }

    //Release 事件取消装备点选中态
    public void OnEquipPointRelease()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        Selected = false;
    }
}
