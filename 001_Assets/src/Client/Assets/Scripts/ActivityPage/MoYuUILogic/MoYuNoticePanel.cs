/*
 * Lists occupation notices in a scrolling grid. Each enable sends a request for the list and
 * subscribes UpdateNoticeList to the update event, and each disable unsubscribes it. The grid is
 * rebuilt whenever that event fires while the panel is active. Rows are grid children got or
 * created from a template object.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using System;
using System.Text;

public class MoYuNoticePanel : ComponentBase
{
    private UIScrollView m_NoticeScrollView;
    private UIGrid m_NoticeGrid;
    private GameObject m_NoticetemObj;

    public override void Awake()
    {
        InitAttribute();
        OnEnable();
    }

    private void InitAttribute()
    {
        m_NoticeScrollView = GetAttrList().m_lstGameObj[0].GetComponent<UIScrollView>();
        m_NoticeGrid = GetAttrList().m_lstGameObj[1].GetComponent<UIGrid>();
        m_NoticetemObj = GetAttrList().m_lstGameObj[2];
    }

    public override void OnEnable()
    {
        SendMessage();
        CEventManager.Instance.RegisterEvent<List<SMDStarCraftOccupy>>(EEventType.Event_StarCraftOccupyNoticeUpdate, UpdateNoticeList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<SMDStarCraftOccupy>>(EEventType.Event_StarCraftOccupyNoticeUpdate, UpdateNoticeList);
    }

    void SendMessage()
    {
        CG_StarCraftOccupyNotice_Ask msg = new CG_StarCraftOccupyNotice_Ask();
        NetworkSystem.Instance.SendMessage(msg);
    }

    void UpdateNoticeList(List<SMDStarCraftOccupy> vList)
    {
        int index = 0;
        // The list is walked from last to first, so the last entry lands in row 0. With three
        // entries, vList[2] is row 0, vList[1] is row 1 and vList[0] is row 2.
        for (int i = (vList.Count - 1); i >= 0; i--, index++)
        {
            var noticeItemObj = UITool.GetOrCreateGo(index, m_NoticeGrid.transform, m_NoticetemObj);
            InitNoticetemInfo(noticeItemObj, vList[i], index);
        }
        // index now equals vList.Count, the number of rows filled by this update.
        UITool.SetChildActiveFalse(index, m_NoticeGrid.transform);
        m_NoticeGrid.Reposition();
        m_NoticeScrollView.ResetPosition();
    }

    void InitNoticetemInfo(GameObject noticeItemObj,SMDStarCraftOccupy vData,int index)
    {
        var tran = noticeItemObj.transform.Find("Bg");
        if (tran != null)   
        {
            // Backgrounds alternate: rows 0, 2 and 4 show Bg, and odd rows hide it.
            tran.gameObject.SetActive(index % 2 == 0);
        }
        var noticeLabel = noticeItemObj.transform.Find("Label");
        if (noticeLabel != null)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("[FBFFFF]");
            if (vData.Time > 0)
            {
                // The DateTime constructor reads Time as a tick count. A time of zero or less
                // skips the timestamp, so only the dictionary text is shown.
                var EndCountTime = new DateTime(vData.Time);
                sb.Append(EndCountTime.ToString("yyyy-MM-dd[00000000]間距[-]HH:mm:ss"));
                sb.Append("[00000000]間距[-]");
            }
            sb.Append(StrDictionary.GetClientDictionaryString(1662964, vData.RoleName, vData.ServerName, vData.BossName));
            var noticeText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(noticeLabel.GetComponent<UILabel>(), noticeText);
        }
    }
}
