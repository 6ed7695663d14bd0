/*
 * Shows another player's impacts as a row of icons. Init replaces the local list with entries
 * built from server data. AddImpact refreshes the entry with the same ImpactId or appends a new
 * one, and DeleteImpact removes the first match. Each change sorts the list by config SortId and
 * redraws the grid through ResetImpact. Attribute references are read lazily on the first redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.ImpactModle;

public class OtherPlayerImpactUILogic : ComponentBase
{
    private UIAtlas ImpactAtlas;
    private UIGrid ImpactList;
    private Transform ImpactListTr;
    private AttributeList m_AttriList;
    /// <summary>
    /// Side length given to each icon sprite this class creates.
    /// </summary>
    private int Width = 16;

    private List<ClientImpactInfo> m_ImpactInfo = new List<ClientImpactInfo>();
    private void InitAttr()
    {
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            ImpactAtlas = m_AttriList.m_lstGameObj[0].GetComponent<UIAtlas>();
            ImpactList = m_AttriList.m_lstGameObj[1].GetComponent<UIGrid>();
            ImpactListTr = ImpactList.transform;
        }
    }

    private List<ClientImpactInfo> ImpactInfo { get { return m_ImpactInfo; } }
    public void Init(List<Shark.SMDImpactData> lstImpactInfo)
    {
        m_ImpactInfo.Clear();
        for (int i = 0; i < lstImpactInfo.Count; ++i)
        {
            ClientImpactInfo data = new ClientImpactInfo(lstImpactInfo[i]);
            m_ImpactInfo.Add(data);
        }
        ResetImpact();
    }

    /// <summary>
    /// An existing entry keeps its slot until the sort and is refreshed through ResetImpactInfo;
    /// the list is redrawn either way.
    /// </summary>
    public void AddImpact(Shark.SMDImpactData vImpactInfo)
    {
        bool res = false;
        for (int i = 0; i < m_ImpactInfo.Count; ++i)
        {
            if (m_ImpactInfo[i].ImpactId == vImpactInfo.ImpactId)
            {
                m_ImpactInfo[i].ResetImpactInfo(vImpactInfo);
                res = true;
                break;
            }
        }
        if (!res)
        {
            ImpactInfo.Add(new ClientImpactInfo(vImpactInfo));
        }
        ResetImpact();
    }

    /// <summary>
    /// An id that is not in the list changes nothing and causes no redraw.
    /// </summary>
    public void DeleteImpact(int nImpactId)
    {
        for (int i = 0; i < m_ImpactInfo.Count; ++i)
        {
            if (m_ImpactInfo[i].ImpactId == nImpactId)
            {
                m_ImpactInfo.RemoveAt(i);
                ResetImpact();
                return;
            }
        }
    }
    private void ResetImpact()
    {
        SortList(ImpactInfo);
        UpdateImpact();
    }

    /// <summary>
    /// Exchange sort into ascending SortId: position i is swapped with any later entry that has a
    /// smaller SortId. Example: 5,2,8 becomes 2,5,8 when the first pass swaps 5 and 2. Entries
    /// whose id has no config are never swapped, so they keep their place. The swaps go through
    /// ImpactInfo, the same list passed in here.
    /// </summary>
    private void SortList(List<ClientImpactInfo> lstImpact)
    {
        for (int i = 0; i < lstImpact.Count; ++i)
        {
            for (int j = i + 1; j < lstImpact.Count; ++j)
            {
                Shark.FB_Impact tImpact = Shark.FB_ImpactProvider.Instance.GetDataById(lstImpact[i].ImpactId);
                if (tImpact != null)
                {
                    Shark.FB_Impact tNextImpact = Shark.FB_ImpactProvider.Instance.GetDataById(lstImpact[j].ImpactId);
                    if (tNextImpact != null)
                    {
                        if (tNextImpact.SortId < tImpact.SortId)
                        {
                            ClientImpactInfo tClientImpact = ImpactInfo[i];
                            ImpactInfo[i] = ImpactInfo[j];
                            ImpactInfo[j] = tClientImpact;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws at most 12 icons, one per configured impact. Existing grid children are reused by
    /// index, and missing ones become new bare objects with a UISprite of Width by Width at depth
    /// 10 using ImpactAtlas. Size, depth and atlas are set only when the sprite is added. Children
    /// from j onward are hidden before the grid repositions.
    /// </summary>
    void UpdateImpact()
    {
        InitAttr();
        int j = 0;
        for (int i = 0; i < 12; ++i)
        {
            if (i >= ImpactInfo.Count)
            {
                break;
            }
            Shark.FB_Impact impactInfo = Shark.FB_ImpactProvider.Instance.GetDataById(ImpactInfo[i].ImpactId);
            if (impactInfo != null)
            {
                GameObject itemGo = null;

                UISprite icon = null;
                if (i < ImpactListTr.childCount)
                {
                    Transform child = ImpactList.GetChild(i);
                    if (child != null)
                    {
                        itemGo = child.gameObject;
                    }
                }
                if (itemGo == null)
                {
                    itemGo = new GameObject(impactInfo.ImpactID.ToString());
                }
                itemGo.SetActive(true);
                itemGo.name = impactInfo.ImpactID.ToString();
                itemGo.transform.parent = ImpactListTr;
                itemGo.transform.localPosition = Vector3.zero;
                itemGo.transform.localRotation = Quaternion.identity;
                itemGo.transform.localScale = Vector3.one;
                icon = itemGo.GetComponent<UISprite>();
                if (icon == null)
                {
                    icon = itemGo.AddComponent<UISprite>();
                    icon.width = Width;
                    icon.height = Width;
                    icon.depth = 10;
                    icon.atlas = ImpactAtlas;
                }
                UIManager.SetSkillIcon(icon, impactInfo.BuffIcon, 0);
                j++;
            }
        }
        for (int i = j; i < ImpactListTr.childCount; ++i)
        {
            ImpactListTr.GetChild(i).gameObject.SetActive(false);
        }
        ImpactList.Reposition();
    }
}
