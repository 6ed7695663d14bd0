/*
 * A type header row whose selection flag is kept apart from its background look. The Selected
 * property stores the flag and, for rows that are not single, turns an arrow to show the open or
 * closed state. SetBgState switches between the two backgrounds separately, so the flag and the
 * background can disagree unless callers set both. SetName fills both name labels.
 */
using System;
using UnityEngine;
using Shark;
public class GuShenTypeItem : ComponentBase
{
    public enum GuShenType
    {
        Equip = 0,
        Diamond=1,
    }
    public GameObject m_selectedBg;
    public GameObject m_unSelectedBg;
    public UILabel m_selectedNameLabel;
    public UILabel m_unSelectedNameLabel;
    public GameObject m_arrow;
    public FB_EquipCompoundType m_equipCompoundType;
    public FB_ItemCompoundType m_itemCompoundType;
    private bool m_bSelected;
    public GuShenType m_gushenType;
    /// <summary>
    /// Plain stored value with no logic in this class.
    /// </summary>
    public int Index
    {
        get;
        set;
    }
    /// <summary>
    /// When true, setting Selected only stores the flag and leaves the arrow as it is; set this
    /// before Selected for it to apply.
    /// </summary>
    public bool IsSingle
    {
        get;
        set;
    }
    public override void Awake()
    {
        SetAttributes();
    }
    //------------------------------------------------------
    private void SetAttributes()
    {
        // Fixed list order: 0 selected background, 1 unselected background, 2 and 3 their name
        // labels, 4 arrow.
        AttributeList attrList = GetAttrList();
        m_selectedBg = attrList.m_lstGameObj[0];
        m_unSelectedBg = attrList.m_lstGameObj[1];
        m_selectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_unSelectedNameLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_arrow = attrList.m_lstGameObj[4];
    }

    /// <summary>
    /// The setter writes the arrow's world rotation, not its local one: true gives 180 degrees
    /// about z and false gives 0. The flag itself is stored whatever IsSingle is.
    /// </summary>
    public bool Selected
    {
        get
        {
            return m_bSelected;
        }
        set
        {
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
    /// <summary>
    /// Shows exactly one of the two backgrounds and does not change m_bSelected.
    /// </summary>
    public void SetBgState(bool state)
    {
        m_selectedBg.SetActive(state);
        m_unSelectedBg.SetActive(!state);
        
    }

    //------------------------------------------------------
    public void SetName(String sName)
    {
        m_selectedNameLabel.text = sName;
        m_unSelectedNameLabel.text = sName;
    }

}
