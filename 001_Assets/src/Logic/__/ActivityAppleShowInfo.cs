/*
 * Fills one titled row of reward icons. OnInitData walks two parallel lists of item IDs and
 * counts, fetches or creates a grid child from the item template for each valid pair, binds a
 * UIItemCtrl to it, then hides leftover children and re-lays out the grid. Awake must run first,
 * since it finds the grid, template and title label by child path.
 */
using System.Collections.Generic;
using Games.Item;
using UnityEngine;

public class ActivityAppleShowInfo : ComponentBase
{
    private UIGrid      m_Grid;
    private GameObject  m_ItemInfo;
    private UILabel     m_Title;

    public override void Awake()
    {
        InitInspector();
    }
    
    private void InitInspector()
    {
        m_Grid      = transform.Find("Grid").GetComponent<UIGrid>();
        m_ItemInfo  = transform.Find("Grid/Item").gameObject;
        m_Title = transform.Find("title").GetComponent<UILabel>();
    }

    public void OnInitData(List<int> IDList, List<int> NumList, int index)
    {
        if (IDList == null || NumList == null)
        {
            return;
        }
        
        // The title key is a base key plus the row index passed in, so rows 0, 1 and 2 read
        // consecutive keys.
        UIManager.SetLabel(m_Title, StrDictionary.GetClientDictionaryString(40002212 + index));

        int index1 = 0;
        for (int i = 0; i < IDList.Count; i++)
        {
            int itemId = IDList[i];
            int itemCount = NumList[i];
            // NumList is read at the same index as IDList, so it must be at least as long. A
            // negative ID or a zero count skips the pair without taking a slot, and index1 counts
            // only filled slots.
            if (itemId >= 0 && itemCount > 0)
            {
                GameObject item = UITool.GetOrCreateGo(index1, m_Grid.transform, m_ItemInfo);
                CItem itemData = new CItem();
                itemData.ItemId = itemId;
                itemData.ItemCount = itemCount;
                UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(item, true, null);
                ctrl.ChangeItem(itemData);
                ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                index1++;
            }
        }
        
        UITool.SetChildActiveFalse(index1, m_Grid.transform);
        
        m_Grid.Reposition();
    }
}
