/*
 * Shows the drop broadcast notice list. When enabled, it sends the server a request for the
 * initial broadcast and subscribes to the drop notice update event. Each update hides the grid's
 * current children, then fetches one child per notice through NGUITools.GetChild, passing
 * itemRoot01 and the template object. The top list is placed first, then the common list.
 * Afterwards the grid is laid out again and the scroll view is reset.
 */
using Shark;
using System.Collections.Generic;
using Games.GlobeDefine;
using UnityEngine;


public class NoticeUILogic : ComponentBase
{
    private UIScrollView m_NoticeScrollView;
    private UIGrid m_NoticeGrid;
    /// <summary>
    /// Template object taken from the first GameObject in the attribute list; it is passed to
    /// NGUITools.GetChild for every notice row.
    /// </summary>
    private GameObject m_DropNocticItemObj;
    private GameObject itemRoot01;


    public override void Awake()
    {
        InitAttribute();
        // InitAttribute runs before OnEnable so that the grid, scroll view and template are set
        // before any UpdateDropNoticeList callback can use them.
        OnEnable();
    }

    /// <summary>
    /// 初始化控件
    /// </summary>
    void InitAttribute()
    {
        m_NoticeScrollView = transform.Find("List/Scroll View").GetComponent<UIScrollView>();
        m_NoticeGrid = transform.Find("List/Scroll View/Grid").GetComponent<UIGrid>();
        m_DropNocticItemObj = GetAttrList().m_lstGameObj[0];

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }


    public override void OnEnable()
    {
        SendMessage();
        CEventManager.Instance.RegisterEvent<List<DropItemNotice>, List<DropItemNotice>>(EEventType.Event_UpdateDropNoticeList, UpdateDropNoticeList);

    }


    public override void OnDisable()
    {
        // Uses the same event type, type arguments and handler as the registration, so updates
        // stop reaching this panel while it is disabled.
        CEventManager.Instance.UnRegisterEvent<List<DropItemNotice>, List<DropItemNotice>>(EEventType.Event_UpdateDropNoticeList, UpdateDropNoticeList);
    }

    /// <summary>
    /// 发送掉落广播请求
    /// </summary>
    void SendMessage()
    {
        CG_DropNotice_Ask msg = new CG_DropNotice_Ask();

        // 0:请求初始化广播
        msg.AskType = 0;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// 刷新掉落广播列表
    /// </summary>
    void UpdateDropNoticeList(List<DropItemNotice> vTopList, List<DropItemNotice> vCommonList)
    {
        NGUITools.HideChildren(m_NoticeGrid, itemRoot01);

        // The index runs on across both lists. For example, 2 top and 3 common notices get indexes
        // 0 and 1, then 2, 3 and 4.
        int noticeIndex = 0;

        if (vTopList.Count > 0)
        {
            // Walks the list backwards, so the last top notice gets index 0.
            for (int i = vTopList.Count - 1; i >= 0; i--)
            {
                GameObject item = NGUITools.GetChild(m_NoticeGrid.gameObject, itemRoot01, m_DropNocticItemObj);
                DropNoticeItem noticeItem = CheckAndAddComp<DropNoticeItem>(item);
                noticeItem.InitNotice(vTopList[i], true, noticeIndex);
                noticeIndex++;
            }
        }

        if (vCommonList.Count > 0)
        {
            for (int i = vCommonList.Count - 1; i >= 0; i--)
            {
                GameObject item = NGUITools.GetChild(m_NoticeGrid.gameObject, itemRoot01, m_DropNocticItemObj);
                DropNoticeItem noticeItem = CheckAndAddComp<DropNoticeItem>(item);
                noticeItem.InitNotice(vCommonList[i], false, noticeIndex);
                noticeIndex++;
            }
        }

        // The grid is repositioned first, so ResetPosition works from the new layout.
        m_NoticeGrid.Reposition();
        m_NoticeScrollView.ResetPosition();
    }

}
