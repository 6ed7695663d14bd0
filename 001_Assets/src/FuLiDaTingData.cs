/*
 * Resolves a list of ids into config rows and answers whether an activity id belongs to one of
 * those rows.
 */
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Shark;

public class FuLiDaTingData
{
    public enum LastSelectType
    {
        BindYuanBao = 0,        // 钻石
        Free = 1,               // 免费
    }

    private List<FB_FuLiDaTing> m_FuLiDataList = new List<FB_FuLiDaTing>();
    public List<FB_FuLiDaTing> FuLiDataList
    {
        get { return m_FuLiDataList; }
    }

    /// <summary>
    /// Defaults to BindYuanBao, because that member has the value 0.
    /// </summary>
    public LastSelectType LastSelect;

    /// <summary>
    /// Clears the list before refilling it. Ids with no config row are skipped, so the result can
    /// be shorter than vList.
    /// </summary>
    public void FillFuLiDataList(List<int> vList)
    {
        m_FuLiDataList.Clear();
        for (int i = 0; i < vList.Count; i++)
        {
            FB_FuLiDaTing vData = FB_FuLiDaTingProvider.Instance.GetDataById(vList[i]);
            if (vData != null)
            {
                m_FuLiDataList.Add(vData);
            }
        }
    }

    /// <summary>
    /// Linear scan that returns true at the first row with this ActivityId.
    /// </summary>
    public bool IsFuLiDaTingActivity(int nActivityId)
    {
        for (int i = 0; i < m_FuLiDataList.Count; i++)
        {
            if (m_FuLiDataList[i].ActivityId == nActivityId)
            {
                return true;
            }
        }

        return false;
    }
}
