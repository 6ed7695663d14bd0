/*
 * UI list entry with a selected and an unselected look. Awake binds two backgrounds and two name
 * labels from the attribute list. Selected switches which background is visible. SetName writes
 * the same text to both labels, so the name shows in either state.
 */
using UnityEngine;
using Shark;
using GameRes;

public class DiamondLevelItem : ComponentBase
{
    public int DiamondId { get; set; }
    public GameObject m_selectedBg;
    public GameObject m_unSelectedBg;
    public UILabel m_selectedNameLabel;
    public UILabel m_unSelectedNameLabel;
    public FB_CommonItem m_comItem;
    public FB_ItemCompoundBase m_itemCompoundBase;

    public override void Awake()
    {
        SetAttributes();
    }

    void SetAttributes()
    {
        var attr = GetAttrList();
        // The prefab's attribute list order is fixed here: 0 selected background, 1 unselected
        // background, 2 and 3 the labels. Reordering it binds the wrong objects.
        m_selectedBg = attr.m_lstGameObj[0];
        m_unSelectedBg = attr.m_lstGameObj[1];
        m_selectedNameLabel = attr.m_lstGameObj[2].GetComponent<UILabel>();
        m_unSelectedNameLabel = attr.m_lstGameObj[3].GetComponent<UILabel>();
    }

    public bool Selected
    {
        // No separate flag is kept; the state is read back from the selected background's active
        // flag.
        get { return m_selectedBg.activeSelf; }
        set
        {
            m_selectedBg.SetActive(value);
            m_unSelectedBg.SetActive(!value);
        }
    }

    public void SetName(string sName)
    {
        m_selectedNameLabel.text = sName;
        m_unSelectedNameLabel.text = sName;
    }
}
