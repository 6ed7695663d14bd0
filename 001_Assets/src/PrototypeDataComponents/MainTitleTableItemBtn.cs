/*
 * Holds a title-category tab button that looks up its two backgrounds, two name labels, red dot
 * and arrow from the attribute list on Awake. Callers switch the selected look, set the name on
 * both labels, turn the arrow and show the red dot. Index, Selected and m_tc are only stored here.
 */
using KSFramework;
using KSFramework.Core;
using Shark;
using System;
using UnityEngine;

public class MainTitleTableItemBtn : ComponentBase
{
    public UISprite m_unSelectedBg;
    public UISprite m_selectedBg;
    public UILabel m_selectedNameLabel;
    public UILabel m_unSelectedNameLabel;
    public GameObject m_redPoint;
    public GameObject m_arrow;
    public FB_TitleClass m_tc;

    public int Index
    {
        get;
        set;
    }

    public bool Selected
    {
        get;
        set;
    }

    public override void Awake()
    {
        SetAttributes();
    }

    /// <summary>
    /// The order must match m_lstGameObj: 0 unselected bg, 1 selected bg, 2–3 labels, 4 red dot, 5
    /// arrow.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList pList = GetAttrList();
        m_unSelectedBg = pList.m_lstGameObj[0].GetComponent<UISprite>();
        m_selectedBg = pList.m_lstGameObj[1].GetComponent<UISprite>();
        m_selectedNameLabel = pList.m_lstGameObj[2].GetComponent<UILabel>();
        m_unSelectedNameLabel = pList.m_lstGameObj[3].GetComponent<UILabel>();
        m_redPoint = pList.m_lstGameObj[4];
        m_arrow = pList.m_lstGameObj[5];
    }

    /// <summary>
    /// Exactly one background is active at a time.
    /// </summary>
    public void ShowSelectedBtn(bool isShow)
    {
        m_selectedBg.gameObject.SetActive(isShow);
        m_unSelectedBg.gameObject.SetActive(!isShow);
        
    }

    /// <summary>
    /// Writes both labels so the text stays right when the selection state flips.
    /// </summary>
    public void SetNameLabel(string name)
    {
        m_selectedNameLabel.text = name;
        m_unSelectedNameLabel.text = name;
    }

    public void HideArrow()
    {
        m_arrow.SetActive(false);
    }

    /// <summary>
    /// Sets the world rotation, not the local one: 0° about z points down here and UpArrow uses
    /// 180°.
    /// </summary>
    public void DownArrow()
    {
        m_arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    public void UpArrow()
    {
        m_arrow.transform.rotation = Quaternion.Euler(0, 0, 180);
    }

    public void ShowRedPoint(bool isShow)
    {
        m_redPoint.SetActive(isShow);
    }
}
