/*
 * A sub-table row with two backgrounds, twin name labels, an unlock-level label, a lock icon and a
 * peak icon, all wired from the attribute list. Selected swaps the two backgrounds, and SetName
 * writes both labels so the text matches whichever background is visible. The remaining fields and
 * properties are plain storage with no logic here.
 */
using System;
using UnityEngine;
using Shark;
public class GuShenSubTableItem : ComponentBase
{
    public GameObject  m_selectedBg;
    public GameObject  m_unSelectedBg;
    public UILabel  m_selectedNameLabel;
    public UILabel  m_unSelectedNameLabel;
    public UILabel m_unlockLevelLabel;
    public GameObject m_lockIcon;
    public UISprite m_dianFengIcon;
    public FB_CommonItem m_commonItem;
    public GuShenTypeItem.GuShenType m_gushenType;
    public FB_ItemCompoundBase m_itemCompoundBase;
    public int ItemId
    {
        get;
        set;
    }
    public int PinJie
    {
        get;
        set;
    }
    public int Index
    {
        get;
        set;
    }
    public bool IsAboutToUnLock
    {
        get;
        set;
    }
    public FB_ItemStepUpBase ItemStepUpBase
    {
        get;
        set;
    }
    public override void Awake()
    {
        SetAttributes();
    }
    //-----------------------------------------------------------
    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_selectedBg = attrList.m_lstGameObj[0];
        m_unSelectedBg = attrList.m_lstGameObj[1];
        m_selectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_unSelectedNameLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_unlockLevelLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();
        m_lockIcon = attrList.m_lstGameObj[5];
        m_dianFengIcon = attrList.m_lstGameObj[6].GetComponent<UISprite>();
    }

    //-----------------------------------------------------------
    public bool Selected
    {
        get
        {
            return m_selectedBg.activeSelf;
        }
        set
        {
            m_selectedBg.SetActive(value);
            m_unSelectedBg.SetActive(!value);
        }
    }
    /// <summary>
    /// Both labels get the same text because only one of them is visible at a time.
    /// </summary>
    public void SetName(String sName)
    {
        m_selectedNameLabel.text = sName;
        m_unSelectedNameLabel.text = sName;
    }

}
