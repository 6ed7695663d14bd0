/*
 * One selectable row in the country/region list: Init sets its text and shows it unselected, and a
 * click hands the row to CountryRegionPanel.Select.
 */
using Common;
using Common.Utils;
using Games;
using GUI;
using Shark;
using UnityEngine;

public class CountryRegionItem : ComponentBase
{
    private GameObject m_Active;
    private GameObject m_UnActive;

    private UILabel m_Text;

    private CountryRegionPanel m_Parent;

    void InitInspector()
    {
        AttributeList vList = GetAttrList();
        m_Active = vList.m_lstGameObj[0];
        m_UnActive = vList.m_lstGameObj[1];
        m_Text = vList.m_lstLabel[0];
        vList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClick));
    }

    public override void Awake()
    {
        InitInspector();
    }

    void OnClick()
    {
        // m_Parent is set only by Init, so Init must run before any click.
        m_Parent.Select(this);
    }

    public void Init(CountryRegionPanel parent, string text)
    {
        m_Parent = parent;
        m_Text.text = text;
        m_Active.SetActive(false);
        m_UnActive.SetActive(true);
    }

    /// <summary>
    /// Exactly one of the two state objects is shown: the active one when selected, the inactive
    /// one otherwise.
    /// </summary>
    public void Select(bool select)
    {
        m_Active.SetActive(select);
        m_UnActive.SetActive(!select);
    }
}
