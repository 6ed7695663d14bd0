/*
 * Displays one attachment of a mail as an item slot in the mail panel's attachment grid. Awake
 * binds the item control and the received marker from the attribute list and fetches the
 * item-display bit mask. SetMailAttachment uses both of these, so it can only run after Awake.
 * SetMailAttachment stores the mail and attachment indices, then picks what to show by attachment
 * type: a fixed item for experience, the attached item for tickets and a currency item for any
 * other type. A click fires an event carrying both indices.
 */
using UnityEngine;

using Shark;
using Games.Item;

/// <summary>
/// 附件-附件成员信息类
/// </summary>
public class MailAttachmentMember : ComponentBase
{
    private UIItemCtrl m_itemCtrl;                           //物品信息
    private GameObject m_YiLingQuSprite;                     //显示已领取的标识

    private int m_MailIndex;                                 //邮件下标
    private int m_AttachmentIndex;                           //附件下标

    private SMDMailAttachment m_MailAttachment;              //邮件附件信息

    /// <summary>
    /// Reads children by position in the attribute list: slot 0 must hold the item control's object
    /// and slot 1 the received marker.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);        
        m_YiLingQuSprite = attrList.m_lstGameObj[1];        
    }

    /// <summary>
    /// This is only a starting value. Awake overwrites it with the mask for
    /// ItemShowType.MailAttachItem, and every ChangeItem call in this class passes that mask.
    /// </summary>
    private int m_mailItemCtrlBitNum = 1048575;

    public override void Awake()
    {
        SetAttributes();

        m_mailItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(ItemShowType.MailAttachItem);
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
    /// 获取附件下标
    /// </summary>
    /// <returns></returns>
    public int GetAttachmentIndex()
    {
        return this.m_AttachmentIndex;
    }

    /// <summary>
    /// 获取邮件附件信息
    /// </summary>
    /// <returns></returns>
    public SMDMailAttachment GetMailAttachment()
    {
        return this.m_MailAttachment;
    }

    /// <summary>
    /// 设置邮件附件信息
    /// </summary>
    /// <param name="Attachment"></param>
    /// <param name="MailIndex"></param>
    /// <param name="AttachmentIndex"></param>
    public void SetMailAttachment(SMDMailAttachment Attachment, int MailIndex, int AttachmentIndex)
    {
        this.m_MailIndex = MailIndex;
        this.m_AttachmentIndex = AttachmentIndex;
        this.m_MailAttachment = Attachment;
        // A null attachment hides the icon and returns early. The indices and the null are still
        // stored, so the getters report them.
        if (m_MailAttachment == null)
        {
            m_itemCtrl.m_ItemIcon.gameObject.SetActive(false);
            return;
        }
        // Experience has no item of its own, so a fixed common item supplies the icon. The count
        // text then carries the formatted Exp value instead of an item count.
        if (m_MailAttachment.MailAttachmentType == (int)SMDMailAttachmentType.Exp)
        {
            FB_CommonItem fb_CommonItem = FB_CommonItemProvider.Instance.GetDataById(150000003);
            // If the config row is missing, nothing in the control changes and it keeps whatever
            // it showed before; the same holds in the other two branches.
            if (fb_CommonItem != null)
            {
                CItem cItem = new Games.Item.CItem();
                cItem.ItemId = fb_CommonItem.Id;
                m_itemCtrl.ChangeItem(cItem, m_mailItemCtrlBitNum);
                m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_itemCtrl.m_ItemCount.text = Utils.GetExpStringNoDot(Attachment.Exp);
            }
        }
        else if (m_MailAttachment.MailAttachmentType == (int)SMDMailAttachmentType.Ticket)
        {
            // Ticket attachments show the real item: id, count and bind flag come from ComItem.
            // The star count is added only when the same id also has an equip attribute row.
            FB_CommonItem fb_CommonItem = FB_CommonItemProvider.Instance.GetDataById(m_MailAttachment.ComItem.ItemId);
            if (fb_CommonItem != null)
            {
                CItem cItem = new Games.Item.CItem();
                cItem.ItemId = fb_CommonItem.Id;
                cItem.ItemCount = Attachment.ComItem.ItemCount;
                cItem.BindFlag = Attachment.ComItem.ItemBind;
                FB_EquipAttr fb_EquipAttr = FB_EquipAttrProvider.Instance.GetDataById(m_MailAttachment.ComItem.ItemId);
                if(fb_EquipAttr != null)
                {
                    cItem.StartCount = fb_EquipAttr.StarCount;
                }
                m_itemCtrl.ChangeItem(cItem, m_mailItemCtrlBitNum);
                m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_itemCtrl.SetShowGetWay(false);
            }
        }
        else
        {
            // Every other type is treated as a currency. The attachment type is cast to MONEYTYPE
            // to find the item that represents that money, and the Money amount goes into the
            // count text.
            FB_CommonItem fb_CommonItem = FB_CommonItemProvider.Instance.GetDataById
                (Utils.GetMoneyShowItemId((MONEYTYPE)m_MailAttachment.MailAttachmentType));
            if (fb_CommonItem != null)
            {
                CItem cItem = new Games.Item.CItem();
                cItem.ItemId = fb_CommonItem.Id;
                m_itemCtrl.ChangeItem(cItem, m_mailItemCtrlBitNum);
                m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_itemCtrl.m_ItemCount.text = Utils.GetExpStringNoDot(Attachment.Money);
            }
        }
    }

    /// <summary>
    /// 设置已领取标识的显示状态
    /// </summary>
    /// <param name="bState"></param>
    public void SetYiLingQu(bool bState)
    {
        this.m_YiLingQuSprite.SetActive(bState);
    }
    #endregion

    #region OnClickBack

    /// <summary>
    /// 点击面板
    /// </summary>
    public void MailAttachmentMemberOnClick()
    {
        // Sends both indices so a listener can locate the attachment as
        // Mails[mailIndex].Attachments[attachmentIndex]. MailPanel registers ShowAttachment for
        // this event while it is enabled.
        CEventManager.Instance.FireEvent(EEventType.Event_ShowAttachment, this.m_MailIndex, this.m_AttachmentIndex);
    }
    #endregion

}
