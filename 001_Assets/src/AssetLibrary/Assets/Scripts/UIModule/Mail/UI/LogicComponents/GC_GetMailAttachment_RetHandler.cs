/*
 * Handles the server's reply to taking mail attachments, branching on the result code. Codes 94
 * and 92 show a tip and stop. Code 91 replaces the stored mail with the one in the reply. Code 0
 * sets the stored mail's state to 3 and refreshes the mail red points. Every reply that is not
 * stopped early ends with Event_GetMailAttachment carrying the code. CreateSuccessTip and
 * CreateFailureTip build tip strings from attachment lists, but Execute does not call them.
 */
using Games.GlobeDefine;
using Rangers;
using Shark;
using System.Collections.Generic;
using Games.Global;
using UnityEngine;
using GameCore;

public class GC_GetMailAttachment_RetHandler
{
    public static void Execute(object msg)
    {
        GC_GetMailAttachment_Ret TempMessage = msg as GC_GetMailAttachment_Ret;

        if (TempMessage == null)
        {
            return;
        }

        // These two codes return before the final event, so Event_GetMailAttachment listeners
        // never hear about 94 or 92.
        if (94 == TempMessage.Result)
        {
            MessageTipManager.ShowTips(2003093);
            return;
        }
        else if (92 == TempMessage.Result)
        {
            MessageTipManager.ShowTips(2003094);
            return;
        }
        else if (91 == TempMessage.Result)
        {
            // The search is linear, by MailGuid. The first match is replaced by the whole
            // MailData; with no match, nothing is added. The code then falls through and still
            // fires the final event with 91.
            for (int i = 0; i < GameManager.gameManager.PlayerDataPool.Mails.Count; i++)
            {
                if (GameManager.gameManager.PlayerDataPool.Mails[i].MailGuid == TempMessage.MailData.MailGuid)
                {
                    GameManager.gameManager.PlayerDataPool.Mails[i] = TempMessage.MailData;
                    break;
                }
            }
        }

        // Only the first mail with a matching MailGuid gets state 3.
        if (TempMessage.Result == 0)
        {
            for (int j = 0; j < GameManager.gameManager.PlayerDataPool.Mails.Count; j++)
            {
                if (GameManager.gameManager.PlayerDataPool.Mails[j].MailGuid == TempMessage.MailData.MailGuid)
                {
                    GameManager.gameManager.PlayerDataPool.Mails[j].MailState = 3;
                    break;
                }
            }

            //刷新界面红点
            CEventManager.Instance.FireEvent(EEventType.Event_RefreshFriendMailPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        }

        // Reached for 0, 91 and any other code apart from 92 and 94.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_GetMailAttachment, TempMessage.Result);
    }

    /// <summary>
    /// Starts from a dictionary header and appends, for each attachment, its amount followed by a
    /// unit string. For example, a YuanBao attachment of 100 appends "100" plus dictionary string
    /// 2003214. Items append count, name and a space; equipment appends only its name. Types not
    /// listed add nothing.
    /// </summary>
    static string CreateSuccessTip(List<SMDMailAttachment> ReceivedMailAttachments)
    {
        string tips = StrDictionary.GetClientDictionaryString(2003213); // 获得附件成功\n

        for (int i = 0; i < ReceivedMailAttachments.Count; i++)
        {
            SMDMailAttachment attach = ReceivedMailAttachments[i];
            switch (attach.MailAttachmentType)
            {
                case (int)MailAddrType.YuanBao:
                    tips = tips + ReceivedMailAttachments[i].YuanBao + StrDictionary.GetClientDictionaryString(2003214);
                    break;
                case (int)MailAddrType.Bindmoney:
                    tips = tips + ReceivedMailAttachments[i].BindMoney + StrDictionary.GetClientDictionaryString(2003215);
                    break;
                case (int)MailAddrType.Exp:
                    tips = tips + ReceivedMailAttachments[i].Exp + StrDictionary.GetClientDictionaryString(2003216);
                    break;
                case (int)MailAddrType.CommonItem:
                    tips = tips + ReceivedMailAttachments[i].ComItem.ItemCount + FB_CommonItemProvider.Instance.GetDataById(ReceivedMailAttachments[i].ComItem.ItemId).Name + " ";
                    break;
                case (int)MailAddrType.Equip:
                    tips = tips + FB_CommonItemProvider.Instance.GetDataById(ReceivedMailAttachments[i].EquipItem.ItemId).Name + " ";
                    break;
            }
        }
        return tips;
    }
    /// <summary>
    /// Lists only the attachments not yet received, and among them only items (count and name) and
    /// equipment (name). Unreceived currency or exp adds nothing to the tip.
    /// </summary>
    static string CreateFailureTip(SMDMailData MailData)
    {
        string FailTip = StrDictionary.GetClientDictionaryString(2003217);
        for (int i = 0; i < MailData.Attachments.Count; i++)
        {
            if (!MailData.Attachments[i].IsReceived)
            {
                switch (MailData.Attachments[i].MailAttachmentType)
                {
                    case (int)MailAddrType.CommonItem:
                        FailTip = FailTip + MailData.Attachments[i].ComItem.ItemCount + FB_CommonItemProvider.Instance.GetDataById(MailData.Attachments[i].ComItem.ItemId).Name + " ";
                        break;
                    case (int)MailAddrType.Equip:
                        FailTip = FailTip + FB_CommonItemProvider.Instance.GetDataById(MailData.Attachments[i].EquipItem.ItemId).Name + " ";
                        break;
                }
            }
        }
        return FailTip;
    }
}
