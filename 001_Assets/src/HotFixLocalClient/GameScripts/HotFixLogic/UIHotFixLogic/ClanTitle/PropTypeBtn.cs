/*
 * Drives a two-state tab button. Awake takes its sprites and labels from the attribute list by
 * position. Selected shows one background and hides the other, and SetNameLabel writes one text to
 * both labels.
 */
using Shark;
using System;
using UnityEngine;

public class PropTypeBtn : ComponentBase
{
    public UISprite m_unSelectedBg;
    public UISprite m_selectedBg;
    public UILabel m_unSelectedNameLabel;
    public UILabel m_selectedNameLabel;

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_unSelectedBg = attrList.m_lstGameObj[0].GetComponent<UISprite>();
        m_selectedBg = attrList.m_lstGameObj[1].GetComponent<UISprite>();
        m_unSelectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_selectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
    }

    #region property
    public int Index
    {
        get;
        set;
    }
    #endregion

    public bool Selected
    {
        // Selection is not kept in a field; it is read back from whether the selected background
        // is active.
        get { return m_selectedBg.gameObject.activeSelf; }
        set
        {
            m_selectedBg.gameObject.SetActive(value);
            m_unSelectedBg.gameObject.SetActive(!value);
        }
    }

    public void SetNameLabel(string name)
    {
        m_unSelectedNameLabel.text = name;
        m_selectedNameLabel.text = name;
    }

}
