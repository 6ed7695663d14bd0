/*
 * Fills one attribute row with a dictionary name, an old value and an optional new value.
 */
using UnityEngine;
using Shark;

public class ChangeJobAttrItem : ComponentBase
{

    public UILabel m_AttrName;

    public UILabel m_OldAttr;

    public UILabel m_NewAttr;

    public override void Awake()
    {
        base.Awake();

        InitInspector();
    }

    void InitInspector()
    {
        var root = GetAttrList();
        m_AttrName = root.m_lstLabel[0];
        m_OldAttr = root.m_lstLabel[1];
        // The third label is optional, so on a two-label prefab m_NewAttr stays null.
        if (root.m_lstLabel.Count > 2)
            m_NewAttr = root.m_lstLabel[2];
    }

    public void Init(int nAttrId, string nOldValue, string nNewValue = null)
    {
        // Each label is checked before it is written.
        if (m_AttrName)
        {
            m_AttrName.text = StrDictionary.GetClientDictionaryString_WithNameSex(nAttrId);

            UITool.AdjustLabelXSpace(m_AttrName, "：");
        }

        if (m_OldAttr)
        {
            m_OldAttr.text = nOldValue;
        }

        // A null nNewValue leaves the new label's text unchanged.
        if (m_NewAttr && nNewValue != null)
        {
            m_NewAttr.text = nNewValue;
        }

    }
}
