/*
 * View and data for one sub-entry of the equipment strengthen and compound list. Awake binds seven
 * child objects by fixed index. Selection swaps the selected and unselected backgrounds, and the
 * name is written to both labels so it shows in either state. The remaining fields and properties
 * only store item, tier, index, unlock and step-up data for other code.
 */
using System;
using UnityEngine;
using Shark;
using Games.Item;

// 装备强化合成Patch之二子项管理
public class EquipSubTableItem : ComponentBase
{
    public GameObject m_selectedBg;                     // 选中背景
    public GameObject m_unSelectedBg;                   // 未选中背景
    public UILabel m_selectedNameLabel;                 // 选中文字
    public UILabel m_unSelectedNameLabel;               // 未选中文字
    public UILabel m_unlockLevelLabel;                  // 解锁等级
    public GameObject m_lockIcon;                       // 锁标识  
    public UISprite m_dianFengIcon;                     // 情侣巅峰标识

    public FB_CommonItem    m_commonItem;               // 道具实例
    public EquipTypeItem.EEquipType m_equipType;        // 当前强化合成类型   

    public FB_ItemCompoundBase m_itemCompoundBase;      // 升阶数据
    public int ItemId { get; set; }                     // 道具ID
    public int PinJie { get; set; }                     // 道具品阶
    public int Index { get; set; }                      // 道具索引
    public bool IsAboutToUnLock { get; set; }           // 即将解锁标识
    public FB_ItemStepUpBase ItemStepUpBase { get; set; }   // 装备升阶数据

    public bool m_isNormalGold ;//普通强化石强化到最后一级

    public override void Awake()
    {
        SetAttributes();
    }

    void SetAttributes()
    {
        // Expects at least seven entries; indices 0 to 6 are read without a count check.
        AttributeList attrList = GetAttrList();

        m_selectedBg            = attrList.m_lstGameObj[0];
        m_unSelectedBg          = attrList.m_lstGameObj[1];
        m_selectedNameLabel     = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_unSelectedNameLabel   = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_unlockLevelLabel      = attrList.m_lstGameObj[4].GetComponent<UILabel>();
        m_lockIcon              = attrList.m_lstGameObj[5];
        m_dianFengIcon          = attrList.m_lstGameObj[6].GetComponent<UISprite>();
    }

    // 设置选中态
    public bool Selected 
    {
        // The getter reads only the selected background; the setter keeps the two backgrounds
        // mutually exclusive.
        get { return m_selectedBg.activeSelf; }
        set
        {
            m_selectedBg.SetActive(value);
            m_unSelectedBg.SetActive(!value);
        }
    }

    public void SetName( string sName )
    {
        // Both labels get the same text, so switching Selected never changes the visible name.
        m_selectedNameLabel.text = sName;
        m_unSelectedNameLabel.text = sName;
    }
}
