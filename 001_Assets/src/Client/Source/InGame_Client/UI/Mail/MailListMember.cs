/*
 * Renders one row of the mail list: a shortened title, the send time, a state sprite, and the
 * read, unread, red-dot and selection markers. Awake binds the widgets from the attribute list.
 * SetMailList must run before SetName or SetMailFontColor, because both read the stored mail data.
 * SetMailList also fires Event_SelectMail, so an enabled MailPanel toggles this mail in its
 * selection set every time a row is filled. The panel reads the row back through its index, its
 * data and the public widget properties.
 */
using System;
using UnityEngine;

using Shark;

/// <summary>
/// 邮件列表-成员信息类
/// </summary>
public class MailListMember : ComponentBase
{
    private UILabel m_Title;                        //标题
    private UILabel m_DateTime;                     //时间
    private UISprite m_State;                           //状态
    private GameObject m_SpriteChoose;              //选择标识
    private GameObject m_SpriteRead;                // 已读标识
    private GameObject m_SpriteNotRead;             //未读标识


    private int m_MailIndex;                    //下标
    public SMDMailData m_MailData;             //邮件信息


    public UILabel Title
    {
        get { return m_Title; }
        set { m_Title = value; }
    }

    public UILabel DateTime
    {
        get { return m_DateTime; }
        set { m_DateTime = value; }
    }

    public UISprite State
    {
        get { return m_State; }
        set { m_State = value; }
    }

    public GameObject SpriteChoose
    {
        get { return m_SpriteChoose; }
        set { m_SpriteChoose = value; }
    }

    public GameObject SpriteRead
    {
        get { return m_SpriteRead; }
        set { m_SpriteRead = value; }
    }

    public GameObject SpriteNotRead
    {
        get { return m_SpriteNotRead; }
        set { m_SpriteNotRead = value; }
    }
           
    /// <summary>
    /// 红点提示
    /// </summary>
    private GameObject m_RedAlert;
    public GameObject RedAlert
    {
        get { return m_RedAlert; }
        set { m_RedAlert = value; }
    }
    GameObject m_ReceiveTag;
    /// <summary>
    /// Widgets come from fixed positions in the attribute list: 0 title, 1 time, 2 state sprite, 3
    /// to 5 the selection, read and unread markers, 6 the red dot and 8 the receive tag. Slot 7 is
    /// not read here.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_Title = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_DateTime = attrList.m_lstGameObj[1].GetComponent<UILabel>();
        m_State = attrList.m_lstGameObj[2].GetComponent<UISprite>();
        m_SpriteChoose = attrList.m_lstGameObj[3];
        m_SpriteRead = attrList.m_lstGameObj[4];
        m_SpriteNotRead = attrList.m_lstGameObj[5];              
        m_RedAlert = attrList.m_lstGameObj[6];
        m_ReceiveTag = attrList.m_lstGameObj[8];
    }

    public override void Awake()
    {
        SetAttributes();
    }

    #region 接口函数

    /// <summary>
    /// 获取邮件下标
    /// </summary>
    /// <returns></returns>
    public int GetMailIndex()
    {
        return this.m_MailIndex;
    }

    /// <summary>
    /// 获取邮件信息
    /// </summary>
    /// <returns></returns>
    public SMDMailData GetMailData()
    {
        return this.m_MailData;
    }

    /// <summary>
    /// 设置邮件列表信息
    /// </summary>
    /// <param name="Mail"></param>
    /// <param name="MailIndex"></param>
    public void SetMailList(SMDMailData Mail, int MailIndex)
    {
        this.m_MailIndex = MailIndex;
        this.m_MailData = Mail;
        this.m_Title.text = this.m_MailData.Title;
        // Titles over seven characters keep the first seven plus six dots. For example, a
        // ten-character title becomes its first seven characters followed by "......".
        if (m_Title.text.Length > 7)
        {
            m_Title.text = m_Title.text.Substring(0, 7) + "......";
        }
        // SendTime is taken as DateTime ticks, and the result is shown with two spaces between the
        // date and the time.
        System.DateTime time = new System.DateTime(this.m_MailData.SendTime);
        this.m_DateTime.text = time.ToString("yyyy-MM-dd  HH:mm:ss");
        SetMailFontColor();          
        // Fired on every fill, including refreshes. MailPanel.SelectMail adds the guid if it is
        // absent and removes it if it is present.
        CEventManager.Instance.FireEvent(EEventType.Event_SelectMail, this.m_MailData);
    }

    public void SetName()
    {
        // The row's GameObject name becomes the mail guid, which MailPanel.SelectObjBySelectMailId
        // compares against to find the row again.
        this.transform.name = m_MailData.MailGuid.ToString();
    }

    public void SetMailFontColor()
    {
        // Resets both labels to the unselected colours, undoing the dark colour that
        // MailPanel.MailListMemberOnClick applies to the chosen row.
        m_Title.color = Utils.GetColorByString("B8D7FF");
        m_DateTime.color = Utils.GetColorByString("FBFFFF");          
        // Each of the four known states sets the red dot, the read/unread markers and a state
        // sprite from "1" to "4". The two states with the red dot are the same ones MailPanel
        // counts as needing attention. Any other state leaves the markers and sprite as they were.
        switch(m_MailData.MailState)
        {
            case (int)(SMDMAILTYPE.SMD_MAIL_SENCE):
                m_RedAlert.SetActive(true);
                m_SpriteRead.SetActive(false);
                m_SpriteNotRead.SetActive(true);
                m_State.spriteName = "1";
                break;
            case (int)(SMDMAILTYPE.SMD_MAIL_HAVE_OPEN):
                m_RedAlert.SetActive(false);
                m_SpriteRead.SetActive(true);
                m_SpriteNotRead.SetActive(false);
                m_State.spriteName = "2";
                break;
            case (int)(SMDMAILTYPE.SMD_MAIL_NONSENCE):
                m_RedAlert.SetActive(true);
                m_SpriteRead.SetActive(false);
                m_SpriteNotRead.SetActive(true);
                m_State.spriteName = "3";
                break;
            case (int)(SMDMAILTYPE.SMD_MAIL_ALL_NONSENCE):
                m_RedAlert.SetActive(false);
                m_SpriteRead.SetActive(true);
                m_SpriteNotRead.SetActive(false);
                m_State.spriteName = "4";
                break;
        }
    }

    #endregion
}
