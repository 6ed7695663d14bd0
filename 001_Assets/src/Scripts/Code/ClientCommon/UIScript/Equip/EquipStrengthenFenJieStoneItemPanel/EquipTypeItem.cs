/*
 * Header entry for an equipment-type group in the strengthen and compound list. Awake binds two
 * backgrounds, two name labels and an arrow by fixed index. Selection and background are set
 * separately: Selected stores the flag and, for non-single entries, turns the arrow, while
 * SetBgState swaps the backgrounds. Callers must therefore update both when both should change.
 */
using System;
using UnityEngine;
using Shark;
using Games.Item;

public class EquipTypeItem : ComponentBase
{
    public GameObject m_selectedBg;                             // 选中状态
    public GameObject m_unSelectedBg;                           // 未选中状态
    public UILabel m_selectedNameLabel;                         // 当前强化的道具名称
    public UILabel m_unSelectedNameLabel;                       // 未选中时显示的合成装备物品名称
    public GameObject m_arrow;                                  // 箭头

    public FB_EquipCompoundType m_equipCompoundType;            // 装备合成信息
    public FB_ItemCompoundType m_itemCompoundType;              // 强化石合成信息
    /// <summary>
    /// Backs Selected; it is independent of which background is showing.
    /// </summary>
    bool m_bSelected = false;                                   // 是否被选中

    public enum EEquipType
    {
        Normal = 0,      // 装备
        TaiGuWeapond=1,   // 枕戈泣血 - 武器
        Ring = 2,        // 结婚戒指
        TaiGuStepUp = 3,  //枕戈泣血升阶
        /// <summary>
        /// Shares value 0 with Normal, so the two names compare equal and a switch cannot list both
        /// as separate cases.
        /// </summary>
        Equip = Normal   // added: the name other callers give 装备
    }

    public EEquipType m_equipType;                              // 装备类别  
    public int Index { get; set; }                              // 装备下标
    public bool IsSingle { get; set; }                          // 是否单选

    public override void Awake()
    {
        SetAttributes();
    }

    void SetAttributes()
    {
        AttributeList attrList = GetAttrList();

        m_selectedBg            = attrList.m_lstGameObj[0];
        m_unSelectedBg          = attrList.m_lstGameObj[1];
        m_selectedNameLabel     = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_unSelectedNameLabel   = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_arrow                 = attrList.m_lstGameObj[4];
    }

    public bool Selected
    {
        get { return m_bSelected; }

        set
        {
            // Example: setting true on a non-single entry rotates the arrow to 180 degrees around
            // Z, and false returns it to 0. Single entries leave the arrow's rotation unchanged.
            m_bSelected = value;

            if (!IsSingle)
            {
                if (value)
                {
                    m_arrow.transform.rotation = Quaternion.Euler(0, 0, 180);
                }
                else
                {
                    m_arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
                }
            }
        }
    }

    public void SetBgState(bool state)
    {
        // The two backgrounds always end up in opposite active states.
        m_selectedBg.SetActive(state);
        m_unSelectedBg.SetActive(!state);
    }
    public void SetName(string sName)
    {
        m_selectedNameLabel.text    = sName;
        m_unSelectedNameLabel.text  = sName;
    }
}
