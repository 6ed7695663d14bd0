/*
 * A clickable tab that shows the MoneyConsum of a FB_MergeTouZiType row. A click fires
 * Event_SelectYuanBao carrying its Index, so listeners can tell which tab was chosen.
 */
using System.Collections.Generic;
using UnityEngine;
using FB.PB;
using Shark;
using System;

public class MergeYuanBaoSelectTag : ComponentBase
{
    public UILabel m_YuanBaoLabel;
    public int Index = 1;

    public override void Awake()
    {
        var attr = GetAttrList();
        m_YuanBaoLabel = attr.m_lstLabel[0];
        UIEventListener.Get(attr.m_lstGameObj[0]).onClick = SelectOnClick;
    }

    public void InitItem(FB_MergeTouZiType vShopInfo, int index)
    {
        List<UILabel> lstLabel = GetAttrList().m_lstLabel;
        m_YuanBaoLabel = lstLabel[0];
        // The click is bound to the label's parent here, in addition to the object bound in Awake.
        // Index is set even when vShopInfo is null, and then the label text is left unchanged.
        UIEventListener.Get(m_YuanBaoLabel.transform.parent.gameObject).onClick = SelectOnClick;
        Index = index;
        if (vShopInfo == null) return;
        m_YuanBaoLabel.text = vShopInfo.MoneyConsum.ToString();
    }
    
    public void SelectOnClick(GameObject vObj)
    {
        CEventManager.Instance.FireEvent<int>(EEventType.Event_SelectYuanBao, this.Index);
    }
}
