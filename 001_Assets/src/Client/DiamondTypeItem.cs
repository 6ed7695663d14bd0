/*
 * UI list entry that acts either as a plain selectable item or as a group header with an arrow.
 * Awake binds labels, arrow and backgrounds from the attribute list. SetState sets the name and
 * mode. Selected then either swaps backgrounds (single) or keeps the unselected background and
 * rotates the arrow (group).
 */
using System;
using UnityEngine;
using Shark;
using GameRes;

public class DiamondTypeItem : ComponentBase
{
    public int Index { get; set; }
    public GameObject m_selectedBg;
    public GameObject m_unSelectedBg;
    public UILabel m_selectedNameLabel;
    public UILabel m_unSelectedNameLabel;
    public GameObject m_arrow;
    bool m_bSelected = false;

    public FB_ItemCompoundType m_itemCompoundType;

    public override void Awake()
    {
        SetAttributes();
    }

    void SetAttributes()
    {
        var attr = GetAttrList();
        // The index order differs from DiamondLevelItem: 0 and 2 are the labels, 1 the arrow, 3
        // and 4 the backgrounds.
        m_selectedNameLabel = attr.m_lstGameObj[0].GetComponent<UILabel>();
        m_unSelectedNameLabel = attr.m_lstGameObj[2].GetComponent<UILabel>();
        m_arrow = attr.m_lstGameObj[1];
        m_selectedBg = attr.m_lstGameObj[3];
        m_unSelectedBg = attr.m_lstGameObj[4];
    }

    public bool Selected
    {
        // Backed by a field because in group mode the selected background stays hidden and can't
        // report the state.
        get { return m_bSelected; }
        set
        {
            m_bSelected = value;
            if (IsSingle)
            {
                m_selectedBg.SetActive(value);
                m_unSelectedBg.SetActive(!value);
            }
            else
            {
                m_selectedBg.SetActive(false);
                m_unSelectedBg.SetActive(true);
                if (value)
                {
                    // A 180-degree turn about z points the arrow the opposite way while selected;
                    // 0 restores it.
                    m_arrow.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                }
                else
                {
                    m_arrow.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Defaults to true, so Selected set before any SetState call uses single-item behaviour.
    /// </summary>
    public bool IsSingle = true;
    public void SetState(string sName, bool IsSingle)
    {
        m_selectedNameLabel.text = sName;
        m_unSelectedNameLabel.text = sName;
        // Changing the mode doesn't redraw the backgrounds or arrow rotation; set Selected after
        // SetState for them to match.
        this.IsSingle = IsSingle;
        m_arrow.SetActive(!IsSingle);
    }
}
