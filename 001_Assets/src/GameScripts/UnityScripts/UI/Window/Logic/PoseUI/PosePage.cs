/*
 * Builds one page of pose cells by cloning a template item under a grid. It then hands each cell
 * its pose row and owner through SetItem, and refreshes the cells' cooldowns when asked.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class PosePage : ComponentBase
{
    public GameObject m_ItemConatiner;
    public GameObject m_Item;
    List<PoseItem> vItems = new List<PoseItem>();
    PoseUILogic m_PoseUILogic;

    public int PageIndex { get; set; }

    public override void Awake()
    {
        m_ItemConatiner = transform.Find("Grid").gameObject;
        m_Item = transform.Find("PoseUI/Item").gameObject;

        OnEnable();
    }

    public void Init(PoseUILogic vPoseUILogic, int nCount)
    {
        for(int i = 0; i < nCount; i++)
        {
            // Each clone goes under the grid and is activated, while the template itself is left
            // as found.
            var itemObj = NGUITools.AddChild(m_ItemConatiner, m_Item, false);
            itemObj.SetActive(true);
            PoseItem item = this.CheckAndAddComp<PoseItem>(itemObj, true, null);
            vItems.Add(item);
        }
        m_PoseUILogic = vPoseUILogic;
    }

    public void SetItem(int nIndex, FB_PoseBase vPoseBase)
    {
        // Indexes outside the cells created by Init are ignored.
        if(nIndex >= 0 && nIndex < vItems.Count)
        {
            vItems[nIndex].Init(m_PoseUILogic, vPoseBase);
        }
    }

    public void UpdatePose()
    {
        for (int i = 0; i < vItems.Count; ++i)
        {
            vItems[i].UpdateCD();
        }
    }
}
