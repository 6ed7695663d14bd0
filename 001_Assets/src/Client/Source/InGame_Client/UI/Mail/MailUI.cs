using System;
using System.Collections.Generic;
using UnityEngine;

using Shark;

/// <summary>
/// 邮件
/// </summary>
public class MailUI : ComponentBase 
{
    public UIGrid m_Grid;
    public List<SMDMailData> m_Mails;
    public Dictionary<Int64, List<MailUnit>> m_MailDict;
    public UIScrollView m_MailsScrollView;
    public UIScrollView m_MailContentScrollView;


    private void Start()
    {
#if UNITY_EDITOR
        ShowMails();
#endif
    }


    private void ShowMails()
    {
        int mailTotal = m_Grid.transform.childCount;
        m_Mails = GameManager.gameManager.PlayerDataPool.Mails;
        for (int i = 0; i < 20 && i < m_Mails.Count; i++)
        {
            m_Grid.transform.GetChild(i).Find("Title").GetComponent<UILabel>().text = m_Mails[i].Title;

            DateTime time = new DateTime(m_Mails[i].SendTime);
            m_Grid.transform.GetChild(i).Find("DateTime").GetComponent<UILabel>().text = time.ToString();
        }
        m_Grid.transform.GetComponent<UIGrid>().Reposition();
        m_Grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }
}
