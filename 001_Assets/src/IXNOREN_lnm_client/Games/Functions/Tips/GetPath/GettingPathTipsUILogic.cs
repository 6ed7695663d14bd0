/*
 * Builds a vertical list of acquisition-route rows inside an NGUI grid from one data record and
 * reports the resulting pixel height through Height. Awake must run before Init, because it takes
 * the grid and the row template from the attribute list by index and creates the extra node that
 * is passed alongside the grid to HideChildren and GetChild. Init hides the previous rows, drops
 * -1 ids, then fills one row per remaining id. If no id remains, it shows a single placeholder
 * row, provided NoPathID is not -1.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class GettingPathTipsUILogic : ComponentBase
{
    UIGrid m_Grid;
    GameObject m_GetPathItem;

    public int Height
    {
        get
        {
            return this.m_Height;
        }
    }

    private Games.Item.CItem m_CItem;

    GameObject itemRoot01;
    private AttributeList attriList = null;
    public override void Awake()
    {
        this.attriList = this.GetAttrList();
        this.m_Grid = attriList.m_lstGameObj[0].GetComponent<UIGrid>();
        this.m_GetPathItem= attriList.m_lstGameObj[1];
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
    }
    
    int m_Height = 0;

    /// <summary>
    /// vData 显示进入途径列表
    /// </summary>
    /// <param name="vData"></param>
    /// <param name="item"></param>
    public void Init(FB_GetPathInfo vData, Games.Item.CItem item)
    {
        // Base height before any row. For example, 3 ids give 19 + 3*46 + 2*3 = 163.
        m_Height = 19;
        NGUITools.HideChildren(m_Grid, itemRoot01);
        // GetPathIdList removes -1 entries, so those never produce a row or add height.
        List<int> vDataList = GetPathIdList(hotfix.FB.FBTools.GetListInt(vData.GetGetPathInfoIDList, vData.GetPathInfoIDListLength));

        if (vDataList.Count > 0)
        {
            for (int i = 0; i < vDataList.Count; i++)
            {
                FB_GetPathBase data = FB_GetPathBaseProvider.Instance.GetDataById(vDataList[i]);
                if (data == null)
                {
                    LogModule.ErrorLog("ID為 " + vDataList[i] + " 的數據在GetPathBase表中不存在，請檢查配表");
                    // Returning here leaves the rows built so far, skips Reposition, and keeps
                    // only the height added up to this point.
                    return;
                }
                GameObject childObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_GetPathItem);
                GetPathItem childSc = CheckAndAddComp<GetPathItem>(childObj);
                childSc.InitItem(data, item.ItemId, i);
                m_Height += 46;
                // The 3-pixel gap is added only between rows, never after the last one.
                if (i != vDataList.Count - 1)
                {
                    m_Height += 3;
                }
            }
            m_Grid.Reposition();
        }
        else if (vData.NoPathID != -1)
        {
            GameObject childObj = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_GetPathItem);
            GetPathItem childSc = CheckAndAddComp<GetPathItem>(childObj);
            childSc.InitNoneItem(vData);

            m_Height += 46;
            m_Grid.Reposition();
        }
    }

    /// <summary>
    /// Returns a new list in the original order without the -1 entries, and an empty list for empty
    /// input.
    /// </summary>
    List<int> GetPathIdList(List<int> vDataList)
    {
        List<int> lastList = new List<int>();

        for (int i = 0; i < vDataList.Count; i++)
        {
            if (vDataList[i] != -1)
            {
                lastList.Add(vDataList[i]);
            }
        }

        return lastList;
    }
}
