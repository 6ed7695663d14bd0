/*
 * Drives the mail window: a list of up to 50 mail rows on the left, the selected mail's title,
 * content and attachments on the right, and buttons to claim, delete and claim all. OnEnable
 * clears the right side, rebuilds the list from the player's mail pool and registers the event
 * handlers that OnDisable removes again. Clicking a row goes through MailListMemberOnClick to
 * ShowMails, which fills the right side and reports a first opening to the server. m_SelectMailDic
 * and m_SelectMailIdList hold the same guids. Both are rebuilt from all list rows before delete
 * and claim-all requests are sent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Shark;

/// <summary>
/// 邮件
/// </summary>
public class MailPanel : ComponentBase
{
    public UIScrollView m_MailScrollView;               //左：邮件列表滚动视图
    public UIScrollView m_MailContentScrollView;        //右上：邮件内容滚动视图
    public UIScrollView m_MailAttachmentView;           //右下：邮件附件滚动视图    
    public List<SMDMailData> m_Mails;                   //邮件列表信息    
    private int m_CurIndex;                             //当前邮件索引
    /// <summary>
    /// Set in UpdateMails when any mail is in the SENCE or NONSENCE state. It only decides whether
    /// the mail red-point refresh events are fired.
    /// </summary>
    private bool isShowMailBtn;                     //是否需要显示锁定红点
    public UILabel m_MailTitle;                         //右上：邮件标题
    public UILabel m_MailContent;                       //右上：邮件内容
    public UISprite m_MailOpBtnSprite;                  //右下：一键领取附件

    /// <summary>
    /// Kept in step with m_SelectMailIdList: every add or remove touches both. The list gives a
    /// stable order and the dictionary gives the data by guid.
    /// </summary>
    private Dictionary<long, SMDMailData> m_SelectMailDic = new Dictionary<long, SMDMailData>();    //选择选择的邮件
    private List<long> m_SelectMailIdList = new List<long>(); //选中邮件的Id

    public UIGrid m_MailGrid;                           //左：邮件列表网格
    public UIGrid m_MailAttachmentGrid;                 //右下：邮件附件网格
    public GameObject m_PrefMailListMember;             //成员Prefab
    public GameObject m_PrefMailAttachmentMember;       //附件中成员Prefab
    /// <summary>
    /// -1 means there is no row to re-select. UpdateMails sets it only for the rest of one refresh
    /// and resets it to -1 before returning.
    /// </summary>
    private long m_CurSelectMailId = -1;                //当前选中邮件的id

    public MailListMember m_CurClickMailMember;
    private GameObject itemRoot01;
    private GameObject itemRoot02;
    public GameObject m_NoMailNotice;
    public GameObject m_RightMailTitle;
    public GameObject m_RightAttachmentTitle;
    /// <summary>
    /// Depends on the attribute list's order: ten GameObjects, two labels, one sprite, and three
    /// buttons bound to claim, delete and claim-all.
    /// </summary>
    private void InitInspector()
    {        
        AttributeList attrList = GetAttrList();
        List<GameObject> listgameobj = attrList.m_lstGameObj;

        m_MailScrollView = listgameobj[0].GetComponent<UIScrollView>();
        m_MailContentScrollView = listgameobj[1].GetComponent<UIScrollView>();
        m_MailAttachmentView = listgameobj[2].GetComponent<UIScrollView>();
        m_MailGrid = listgameobj[3].GetComponent<UIGrid>();
        m_MailAttachmentGrid = listgameobj[4].GetComponent<UIGrid>();
        m_PrefMailListMember = listgameobj[5];
        m_PrefMailAttachmentMember = listgameobj[6];
        m_NoMailNotice = listgameobj[7];
        m_RightMailTitle = listgameobj[8];
        m_RightAttachmentTitle = listgameobj[9];
        List<UILabel> lstlabel = attrList.m_lstLabel;
        m_MailTitle = lstlabel[0];
        m_MailContent = lstlabel[1];

        m_MailOpBtnSprite = attrList.m_lstSprite[0];
        List<UIButton> lstbutton = attrList.m_lstUIButton;
        lstbutton[0].onClick.Add(new EventDelegate(MailOpBtnSpriteOnClick));
        lstbutton[1].onClick.Add(new EventDelegate(OnClickDeleteBtn));
        lstbutton[2].onClick.Add(new EventDelegate(OnClickGetAllBtn));
    }

    /// <summary>
    /// The two empty nodes are created once and passed as the root argument to
    /// NGUITools.HideChildren and GetChild: itemRoot01 for list rows and itemRoot02 for attachment
    /// slots.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);

        if(itemRoot02 == null)
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);

        // Calls OnEnable directly, so the list is built and the handlers registered as soon as the
        // panel wakes.
        OnEnable();
    }

    public override void OnEnable()
    {
        // The right side and the selection set are cleared before the list is rebuilt.
        CleanUpMailUI();
        UpdateMails();
        
        CEventManager.Instance.RegisterEvent(EEventType.Event_CleanUpMailUI, this.CleanUpMailUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMails, this.UpdateMails);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowMails, this.ShowMails);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_ShowAttachment, this.ShowAttachment);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GetMailAttachment, this.GetMailAttachment);
        CEventManager.Instance.RegisterEvent<SMDMailData>(EEventType.Event_SelectMail, this.SelectMail);
    }

    /// <summary>
    /// Must unregister the same delegates OnEnable registered, with the same generic argument
    /// types. Otherwise the handlers would stay attached to the event manager.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CleanUpMailUI, this.CleanUpMailUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMails, this.UpdateMails);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowMails, this.ShowMails);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_ShowAttachment, this.ShowAttachment);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GetMailAttachment, this.GetMailAttachment);
        CEventManager.Instance.UnRegisterEvent<SMDMailData>(EEventType.Event_SelectMail, this.SelectMail);
    }

    public override void OnDestroy()
    {
        // Unregisters first, so the rebuild that follows fires no callbacks into this panel's
        // handlers.
        OnDisable();
        UpdateMails();
    }

    /// <summary>
    /// 清除邮件相关UI
    /// </summary>
    public void CleanUpMailUI()
    {
        m_MailTitle.gameObject.SetActive(false);
        m_MailContent.gameObject.SetActive(false);
        m_NoMailNotice.SetActive(false);
        m_RightAttachmentTitle.SetActive(false);  
        m_SelectMailDic.Clear();
        m_SelectMailIdList.Clear();
    }

    /// <summary>
    /// 刷新邮件信息
    /// </summary>
    public void UpdateMails()
    {
        if (m_Mails != null)
        {
            m_Mails.Clear();
        }
        // A new list is filled from the pool, so later Clear or Add calls on m_Mails do not alter
        // the pool's own list.
        m_Mails = new List<SMDMailData>();
        m_Mails.AddRange(GameManager.gameManager.PlayerDataPool.Mails);
        // With no mail, the red-point events are fired and the "no mail" notice is shown. Every
        // list, content and attachment widget is hidden, and the selection is cleared.
        if (m_Mails.Count == 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_RefreshChatMailPoint);
            CEventManager.Instance.FireEvent<int>(EEventType.Event_FindEventUnit, 13);
            m_NoMailNotice.SetActive(true);
            m_MailTitle.gameObject.SetActive(false);
            m_MailContentScrollView.gameObject.SetActive(false);
            m_RightAttachmentTitle.SetActive(false);
            NGUITools.HideChildren(m_MailGrid, itemRoot01);
            m_MailGrid.gameObject.SetActive(false);

            NGUITools.HideChildren(m_MailAttachmentGrid, itemRoot02);
            m_MailAttachmentGrid.gameObject.SetActive(false);
            m_MailAttachmentGrid.transform.parent.parent.gameObject.SetActive(false);
            m_MailOpBtnSprite.gameObject.SetActive(false);
            m_SelectMailDic.Clear();
            m_SelectMailIdList.Clear();
            return;
        }
        m_NoMailNotice.SetActive(false);
        m_RightAttachmentTitle.SetActive(true);
        // Existing rows are hidden before the rebuild. NGUITools.GetChild below then supplies a
        // row object for each mail shown.
        NGUITools.HideChildren(m_MailGrid, itemRoot01);
        m_MailGrid.gameObject.SetActive(true);

        // Builds at most 50 rows, from the highest index down. With 3 mails, i goes 2, 1, 0; with
        // 80 mails, it goes 49 to 0 and the rest are not listed.
        for (int i = (m_Mails.Count > 50 ? 50 : m_Mails.Count) - 1; i > -1; i--)
        {
            GameObject go = NGUITools.GetChild(m_MailGrid.gameObject, itemRoot01, m_PrefMailListMember);
            MailListMember member = CheckAndAddComp<MailListMember>(go);
            member.SetMailList(m_Mails[i], i);
            // Refreshes the stored data for a guid that is already selected, so the selection
            // holds the newest data object.
            if (m_SelectMailDic.ContainsKey(member.m_MailData.MailGuid))
            {
                m_SelectMailDic[member.m_MailData.MailGuid] = member.m_MailData;
            }
            member.SetName();
            // SetMailList re-applied the state colours. The selection mark is cleared here, and
            // only the row clicked after the loop gets it back.
            member.SpriteChoose.SetActive(false);
            UIEventListener.Get(go).Clear();
            UIEventListener.Get(go).onClick = this.MailListMemberOnClick;
            // Records the row for index m_Mails.Count - 1 as the default selection. With 50 or
            // fewer mails, this is the first row built.
            if (i == m_Mails.Count - 1)
            {
                m_FirstMail = member.gameObject; 
            }

            // If the previously clicked mail is still listed, its guid is kept. The same mail is
            // then selected again after the refresh instead of the default row.
            if (m_CurClickMailMember != null && m_CurClickMailMember.m_MailData.MailGuid == member.m_MailData.MailGuid
                                            && m_CurSelectMailId == -1)
            {
                m_CurSelectMailId = member.m_MailData.MailGuid;
            }
        }
        m_MailGrid.Reposition();
        // The scroll view is clamped after waiting one fixed update, once the repositioned grid is
        // in place.
        StartCoroutineManager.inst.StartCoroutine(RestrictWithinBounds());
        if (m_CurSelectMailId != -1)
        {
            SelectObjBySelectMailId();
        }
        else
        {
            // MailListMemberOnClick returns early on null, so if no default row was recorded,
            // nothing is selected.
            MailListMemberOnClick(m_FirstMail);
        }
        m_CurSelectMailId = -1;
        isShowMailBtn = false;
        // Scans all mails, not only the 50 listed, for one in the SENCE or NONSENCE state. If none
        // exists, the red-point refresh events are fired.
        for (int i = 0; i < m_Mails.Count; i++)
        {
            if (m_Mails[i].MailState == (int)SMDMAILTYPE.SMD_MAIL_SENCE || m_Mails[i].MailState == (int)SMDMAILTYPE.SMD_MAIL_NONSENCE)
            {
                isShowMailBtn = true;
                break;
            }
        }
        if (!isShowMailBtn)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_RefreshChatMailPoint);
            CEventManager.Instance.FireEvent<int>(EEventType.Event_FindEventUnit, 13);
        }
    }
    /// <summary>
    /// 根据指定邮件id，选中item
    /// </summary>
    private void SelectObjBySelectMailId()
    {
        // Row names are the mail guids set by MailListMember.SetName, so the guid string finds the
        // row. Every matching child is clicked.
        int childCount = m_MailGrid.transform.childCount;
        string idTemp = m_CurSelectMailId.ToString();
        for (int i = 0; i < childCount; ++i)
        {
            Transform go = m_MailGrid.GetChild(i);
            if (go != null && go.name == idTemp)
            {
                MailListMemberOnClick(go.gameObject);
            }
        }
    }
    GameObject m_FirstMail; 
    System.Collections.IEnumerator RestrictWithinBounds()
    {
        yield return new WaitForFixedUpdate();
        m_MailScrollView.RestrictWithinBounds(true);
    }
    #region OnClickBack
    public void MailListMemberOnClick(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        // The previous row gets its state colours and markers back through SetMailFontColor before
        // the new row is marked, so only one row looks selected.
        MailListMember member = CheckAndAddComp<MailListMember>(go);
        if (m_CurClickMailMember != null)
        {
            m_CurClickMailMember.SpriteChoose.SetActive(false);
            m_CurClickMailMember.SetMailFontColor();
        }
        member.SpriteChoose.SetActive(true);        
        member.SpriteRead.SetActive(false);
        member.SpriteNotRead.SetActive(false);
        // The selected row hides both read markers and uses a dark text colour until another row
        // is clicked.
        member.Title.color = Utils.GetColorByString("292E39"); 
        member.DateTime.color = Utils.GetColorByString("292E39");

        m_CurClickMailMember = member;  
        // The index passed on is the row's position in m_Mails, stored by SetMailList.
        ShowMails(member.GetMailIndex()); 
    }
    #endregion

    #region 接口函数
    /// <summary>
    /// 显示右侧邮件
    /// </summary>
    /// <param name="MailIndex"></param>
    public void ShowMails(int MailIndex)
    {
        // An index past the end of m_Mails returns without changing the right side.
        if (m_Mails.Count <= MailIndex)
        {
            return;
        }
        this.m_CurIndex = MailIndex;
        this.m_MailTitle.text = m_Mails[MailIndex].Title;
        // "#r" in mail content marks a line break.
        this.m_MailContent.text = m_Mails[MailIndex].Content.Replace("#r", "\n");
        m_MailTitle.gameObject.SetActive(true);
        m_MailContent.gameObject.SetActive(true);
        m_MailContentScrollView.ResetPosition();
        m_MailOpBtnSprite.gameObject.SetActive(false);

        // 没有附件不显示
        m_MailAttachmentGrid.gameObject.SetActive(false);
        // Hides the attachment area first; only the two branches below show it again.
        m_MailAttachmentGrid.transform.parent.parent.gameObject.SetActive(false);
        // With attachments pending, the claim button is shown. Only slots not yet received are
        // built, each with the received marker off.
        if (m_Mails[MailIndex].AttachmentNum > 0)
        {
            m_MailOpBtnSprite.gameObject.SetActive(true);
            NGUITools.HideChildren(m_MailAttachmentGrid, itemRoot02);

            m_MailAttachmentGrid.gameObject.SetActive(true);
            m_MailAttachmentGrid.transform.parent.parent.gameObject.SetActive(true);
            for (int i = 0; i < m_Mails[MailIndex].Attachments.Count; ++i)
            {
                if (m_Mails[MailIndex].Attachments[i].IsReceived == false)
                {
                    GameObject go = NGUITools.GetChild(m_MailAttachmentGrid.gameObject, itemRoot02, m_PrefMailAttachmentMember);
                    MailAttachmentMember member = CheckAndAddComp<MailAttachmentMember>(go);
                    // Each slot keeps the attachment's own index i, so skipped received ones leave
                    // gaps. For example, slots are built for attachments 0 and 2 when attachment 1
                    // is already received.
                    member.SetMailAttachment(m_Mails[MailIndex].Attachments[i], MailIndex, i);
                    member.SetYiLingQu(false);
                }
            }
            this.m_MailAttachmentGrid.transform.GetComponent<UIGrid>().Reposition();
            this.m_MailAttachmentGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
        else if (m_Mails[MailIndex].NpcId <= 0)
        {                
            // Reached when AttachmentNum is zero and NpcId is not positive. Every attachment is
            // shown with the received marker on, and the claim button stays hidden. With a
            // positive NpcId, the area stays hidden.
            NGUITools.HideChildren(m_MailAttachmentGrid, itemRoot02);
            m_MailAttachmentGrid.gameObject.SetActive(true);
            m_MailAttachmentGrid.transform.parent.parent.gameObject.SetActive(true);
            for (int i = 0; i < m_Mails[MailIndex].Attachments.Count; ++i)
            {
                GameObject go = NGUITools.GetChild(m_MailAttachmentGrid.gameObject, itemRoot02, m_PrefMailAttachmentMember);
                MailAttachmentMember member = CheckAndAddComp<MailAttachmentMember>(go);
                member.SetMailAttachment(m_Mails[MailIndex].Attachments[i], MailIndex, i);
                member.SetYiLingQu(true);
            }
            this.m_MailAttachmentGrid.transform.GetComponent<UIGrid>().Reposition();
            this.m_MailAttachmentGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
        
        // First opening of a SENCE mail marks the clicked row as opened locally: sprite "2", red
        // dot off, state HAVE_OPEN. It then sends CG_OpenMail with the guid.
        if ((int)SMDMAILTYPE.SMD_MAIL_SENCE == m_Mails[MailIndex].MailState)
        {
            if (m_CurClickMailMember != null)
            {
                m_CurClickMailMember.State.spriteName = "2";
                m_CurClickMailMember.RedAlert.SetActive(false);
                m_CurClickMailMember.m_MailData.MailState = (int)SMDMAILTYPE.SMD_MAIL_HAVE_OPEN;
            }
            
            CG_OpenMail msgInfo = new CG_OpenMail();
            msgInfo.MailGuid = m_Mails[MailIndex].MailGuid;
            NetworkSystem.Instance.SendMessage(msgInfo);
        }
    }

    /// <summary>
    /// 显示邮件附件
    /// </summary>
    /// <param name="MailIndex"></param>
    /// <param name="AttachmentIndex"></param>
    public void ShowAttachment(int MailIndex, int AttachmentIndex)
    {
    }
    #endregion

    #region OnClickBack
    public void MailOpBtnSpriteOnClick()
    {
        // Claims only the currently clicked mail. With no row clicked, the message holds no guid
        // and is not sent.
        CG_GetMailAttachment msgInfo = new CG_GetMailAttachment();
        if (m_CurClickMailMember != null)
        {
            if (!msgInfo.MailGuid.Contains(m_CurClickMailMember.m_MailData.MailGuid))
            {
                msgInfo.MailGuid.Add(m_CurClickMailMember.m_MailData.MailGuid);
            }
        }       
        // 发送请求
        if (msgInfo.MailGuid.Count > 0)
        {
            NetworkSystem.Instance.SendMessage(msgInfo);
        }
    }


    /// <summary>
    /// 点击删除按钮
    /// </summary>
    public void OnClickDeleteBtn()
    {
        // The selection is rebuilt from every row in the grid, so delete acts on all listed mails.
        GetMailList();
        // If none of the listed mails passes HasNoReceived, tip 9600 is shown and nothing is sent.
        // Otherwise every listed guid goes into one CG_DeleteMail, and an empty list leads to tip
        // 36201.
        if (!HasNoReceivedMails() && m_SelectMailIdList.Count > 0)
        {
            MessageTipManager.ShowTips(9600);
            return;
        }
        CG_DeleteMail msgInfo = new CG_DeleteMail();
        msgInfo.MailGuid.AddRange(m_SelectMailIdList);
        // 发送请求
        if (msgInfo.MailGuid.Count > 0)
        {
            NetworkSystem.Instance.SendMessage(msgInfo);
        }
        else
        {
            MessageTipManager.ShowTips(36201);
        }
    }
    /// <summary>
    /// 选中已经邮件中是否有未领取的
    /// </summary>
    /// <returns></returns>
    private bool HasNoReceivedMails()
    {
        int count = m_SelectMailIdList.Count;        
        for (int i = 0; i < count; ++i)
        {
            long id = m_SelectMailIdList[i];
            // Reads the dictionary by each listed guid. The two collections must hold the same
            // keys, or the indexer throws KeyNotFoundException.
            if (HasNoReceived(m_SelectMailDic[id]))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns true when any attachment is marked received, or when there are no attachments and
    /// the mail is in the HAVE_OPEN state. For example, an opened mail with no attachments returns
    /// true, while an unopened one returns false.
    /// </summary>
    private bool HasNoReceived(SMDMailData data)
    {
        var attachs = data.Attachments;
        int count = attachs.Count;
        for (int i = 0; i < count; ++i)
        {
            if (attachs[i] != null && attachs[i].IsReceived)
            {
                return true;
            }
        }
        if (count == 0 && data.MailState == (int)SMDMAILTYPE.SMD_MAIL_HAVE_OPEN)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 领取好，一键领取
    /// </summary>
    /// <param name="Result"></param>
    public void GetMailAttachment(int Result)
    {
        // On success, the claim button and attachment grid are hidden while their container stays
        // visible. If the server reports the mail no longer exists, the current mail is redrawn.
        // Any other result changes nothing.
        if ((int)SHARK_ERROR_CODE.SMD_ERREOR_REQ_ATTACHMENT_SUCCESS == Result)
        {
            m_MailOpBtnSprite.gameObject.SetActive(false);
            m_MailAttachmentGrid.transform.parent.parent.gameObject.SetActive(true);
            m_MailAttachmentGrid.gameObject.SetActive(false);
        }
        else if ((int)SHARK_ERROR_CODE.SMD_ERRNO_MAIL_NOT_EXIST == Result)
        {
            ShowMails(m_CurIndex);
        }
    }
    #endregion

    /// <summary>
    /// Toggles a guid in both selection collections: the first event for a mail adds it, and the
    /// next removes it.
    /// </summary>
    public void SelectMail(SMDMailData data)
    {
        long mailGuid = data.MailGuid;
        if (m_SelectMailDic.ContainsKey(mailGuid))
        {
            m_SelectMailDic.Remove(mailGuid);
            m_SelectMailIdList.Remove(mailGuid);
        }
        else
        {
            m_SelectMailDic.Add(mailGuid, data);
            m_SelectMailIdList.Add(mailGuid);
        }
    }

    /// <summary>
    /// 邮件领取
    /// </summary>
    public void OnClickGetAllBtn()
    {
        // Sends every listed guid in one request; with no rows, tip 36200 is shown instead.
        GetMailList();
        CG_GetMailAttachment msgInfo = new CG_GetMailAttachment();
        msgInfo.MailGuid.AddRange(m_SelectMailIdList);
        // 发送请求
        if (msgInfo.MailGuid.Count > 0)
        {
            NetworkSystem.Instance.SendMessage(msgInfo);
        }
        else
        {
            MessageTipManager.ShowTips(36200);
        }
    }
    /// <summary>
    /// Clears and refills both collections from the grid's rows. Dictionary.Add throws if two rows
    /// carry the same guid.
    /// </summary>
    private void GetMailList()
    {
        m_SelectMailIdList.Clear();
        m_SelectMailDic.Clear();
        for (int i = 0; i < m_MailGrid.GetChildList().Count; ++i)
        {
            MailListMember member = CheckAndAddComp<MailListMember>(m_MailGrid.GetChildList()[i].gameObject);
            m_SelectMailDic.Add(member.m_MailData.MailGuid, member.m_MailData);
            m_SelectMailIdList.Add(member.m_MailData.MailGuid);
        }
    }
}
