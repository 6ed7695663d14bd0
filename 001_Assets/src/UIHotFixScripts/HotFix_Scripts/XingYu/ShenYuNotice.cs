/*
 * Shows drop broadcasts in a scroll list. While enabled, it asks the server for cross-server drop
 * notices and listens for Event_UpdateDropNoticeList. Each time that event arrives, it rebuilds
 * the grid from the event's two lists: the top entries come first, then the common ones. Rows are
 * made from the template in the AttributeList and go through NGUITools.GetChild with itemRoot01.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class ShenYuNotice : ComponentBase
{
    private UIScrollView m_NoticeScrollView;
    private UIGrid m_NoticeGrid;
    private GameObject m_DropNocticItemObj;

    /// <summary>
    /// Created once in InitAttribute, then handed with the grid to both NGUITools.HideChildren and
    /// NGUITools.GetChild.
    /// </summary>
    private GameObject itemRoot01;

    public override void Awake()
    {
        // InitAttribute runs first because UpdateDropNoticeList needs the grid, the row template
        // and itemRoot01 already assigned.
        InitAttribute();
        OnEnable();
    }

    private void InitAttribute()
    {
        //滑动列表
        m_NoticeScrollView = transform.Find("List/Scroll View").GetComponent<UIScrollView>();
        m_NoticeGrid = transform.Find("List/Scroll View/Grid").GetComponent<UIGrid>();

        // The first GameObject in the AttributeList is the template for every notice row.
        m_DropNocticItemObj = GetAttrList().m_lstGameObj[0];

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
    }

    public override void OnEnable()
    {
        SendMessage();
        //注册同服广播和跨服广播
        CEventManager.Instance.RegisterEvent<System.Collections.Generic.List<DropItemNotice>, System.Collections.Generic.List<DropItemNotice>>(EEventType.Event_UpdateDropNoticeList, UpdateDropNoticeList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<System.Collections.Generic.List<DropItemNotice>, System.Collections.Generic.List<DropItemNotice>>(EEventType.Event_UpdateDropNoticeList, UpdateDropNoticeList);
    }

    //请求掉落广播数据
    private void SendMessage()
    {
        CG_WorldDropNotice_Ask vMessage = new CG_WorldDropNotice_Ask();
        vMessage.AskType = 0;
        // The server type is sent as the int value of EWST_Cross.
        vMessage.WorldServerType = (int)EWorldServerType.EWST_Cross;
        NetworkSystem.Instance.SendMessage(vMessage);
    }

    private void UpdateDropNoticeList(System.Collections.Generic.List<DropItemNotice> vTopList, System.Collections.Generic.List<DropItemNotice> vCommonList)
    {
        // Hides the current rows before refilling, so rows from an earlier, longer list do not
        // stay shown.
        NGUITools.HideChildren(m_NoticeGrid, itemRoot01);
        // The index keeps counting across both lists: with 2 top and 3 common entries, the top
        // rows get 0 and 1 and the common rows get 2 to 4.
        int i = 0;

        if (vTopList.Count > 0)
        {
            // Runs from the last element to the first, so vTopList[Count-1] takes index 0.
            for (int j = vTopList.Count - 1; j >= 0; j--)
            {
                GameObject DropItem = NGUITools.GetChild(m_NoticeGrid.gameObject, itemRoot01, m_DropNocticItemObj);
                this.CheckAndAddComp<DropNoticeItem>(DropItem, true, null).InitNotice(vTopList[j], true, i);
                i++;
            }
        }
        if (vCommonList.Count > 0)
        {
            for (int k = vCommonList.Count - 1; k >= 0; k--)
            {
                GameObject DropItem = NGUITools.GetChild(m_NoticeGrid.gameObject, itemRoot01, m_DropNocticItemObj);
                this.CheckAndAddComp<DropNoticeItem>(DropItem, true, null).InitNotice(vCommonList[k], false, i);
                i++;
            }
        }

        // The grid is laid out only after all rows are set, and the scroll view is then moved back
        // to its start.
        m_NoticeGrid.Reposition();
        m_NoticeScrollView.ResetPosition();
    }
}
