/*
 * One sub tab under a main tab, with a selected and an unselected visual that each carry their own
 * name label; Awake binds all four from the attribute list, and Selected shows exactly one of the
 * two visuals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Shark;

public class LeftSubItem : ComponentBase
{
    private UnityEngine.GameObject m_Selected;

    private UnityEngine.GameObject m_UnSelect;

    public UILabel m_SelectName;

    public UILabel m_UnSelectName;

    private bool bSelect;

    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        this.m_Selected = attrList.m_lstGameObj[0];
        this.m_UnSelect = attrList.m_lstGameObj[1];
        this.m_SelectName = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        this.m_UnSelectName = attrList.m_lstGameObj[3].GetComponent<UILabel>();
    }

    public bool Selected
    {
        get { return bSelect; }
        set
        {
            bSelect = value;
            m_Selected.SetActive(bSelect);
            m_UnSelect.SetActive(!bSelect);
        }
    }

    /// <summary>
    /// Collects the config rows whose RankPage equals the main tab index, in the same way as
    /// ShenYuRank.GetSubList, and writes the name of the row at position i to both labels, so the
    /// name shown matches the row whose ID is used when the tab is clicked. If i is past the end of
    /// the list, both labels keep their old text.
    /// </summary>
    public void SetSubName(int index, int i)
    {
        List<Shark.FB_ShenYuRankBase> subList = new System.Collections.Generic.List<Shark.FB_ShenYuRankBase>();
        Dictionary<Int32, Shark.FB_ShenYuRankBase>.Enumerator eData = FB_ShenYuRankBaseProvider.Instance.GetData().GetEnumerator();
        while (eData.MoveNext())
        {
            if (eData.Current.Value.RankPage == index)
            {
                subList.Add(eData.Current.Value);
            }
        }
        eData.Dispose();

        for (int j = 0; j < subList.Count; j++)
        {
            Shark.FB_ShenYuRankBase json = FB_ShenYuRankBaseProvider.Instance.GetDataById(subList[j].ID);

            if (json != null && i == j)
            {
                UIManager.SetLabel(m_SelectName, json.Name);
                UIManager.SetLabel(m_UnSelectName, json.Name);
            }
        }
    }
}
