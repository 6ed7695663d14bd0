/*
 * Replaces the stored mail list with the server's full list. If some mail has state 1 or 2, it
 * queues function event 13, unless 13 is already in the current list. It then fires the refresh
 * events. While the one-shot CDK flag is set, it also reports every attachment to the SDK as one
 * comma-separated string.
 */
using System.Collections.Generic;
using Games.GlobeDefine;
using Shark;

public class GC_Sync_MailDataHandler
{
    public static void Execute(object msg)
    {
        GC_Sync_MailData tempMsg = msg as GC_Sync_MailData;

        if (tempMsg == null)
        {
            return;
        }

        // This is a full replace, not a merge: mails missing from the message disappear.
        GameManager.gameManager.PlayerDataPool.Mails.Clear();

        GameManager.gameManager.PlayerDataPool.Mails.AddRange(tempMsg.Mails);
        // Fired after the list has been replaced.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_FindEventUnit, 13);

        for (int i = 0; i < tempMsg.Mails.Count; i++)
        {
            // At most one queue entry is added, because of the break. If 13 is already listed, the
            // loop keeps checking but adds nothing.
            if (tempMsg.Mails[i].MailState == 2 || tempMsg.Mails[i].MailState == 1)
            {
                if (!GameManager.gameManager.FuncEventManager.IsContainsCurList(13))
                {
                    GameManager.gameManager.FuncEventManager.AddCacheEventQueue(13);
                    break;
                }
            }
        }

        // Type counts only when specified; 1 or 2 also refresh the friend/mail red point.
        if(tempMsg.TypeSpecified && (tempMsg.Type == 1 || tempMsg.Type == 2))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_RefreshFriendMailPoint);
        }

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMails);

        if (DaDianTempData.DaDian_CDK)
        {
            // Cleared first, so the report is sent once for each time the flag is set.
            DaDianTempData.DaDian_CDK = false;

            string attachMenIDs = "";
            for (int i = 0; i < tempMsg.Mails.Count; i++)
            {
                int AttachmentNum = tempMsg.Mails[i].AttachmentNum;
                // The count comes from AttachmentNum rather than from the Attachments list.
                for (int k = 0; k < AttachmentNum; k++)
                {
                    SMDMailAttachment _SMDMailAttachment = tempMsg.Mails[i].Attachments[k];

                    // Each attachment adds "kind*amount,". For example, 50 YuanBao and item 2001
                    // x3 give "YuanBao*50,item2001*3,". Equipment always counts as 1, and types
                    // not listed add nothing.
                    if (_SMDMailAttachment.MailAttachmentType == (int)MailAddrType.YuanBao)
                        attachMenIDs += string.Format("YuanBao*{0},", _SMDMailAttachment.YuanBao);
                    else if (_SMDMailAttachment.MailAttachmentType == (int)MailAddrType.Bindmoney)
                        attachMenIDs += string.Format("BindMoney*{0},", _SMDMailAttachment.BindMoney);
                    else if (_SMDMailAttachment.MailAttachmentType == (int)MailAddrType.Money)
                        attachMenIDs += string.Format("Money*{0},", _SMDMailAttachment.Money);
                    else if (_SMDMailAttachment.MailAttachmentType == (int)MailAddrType.Exp)
                        attachMenIDs += string.Format("Exp*{0},", _SMDMailAttachment.Exp);
                    else if (_SMDMailAttachment.MailAttachmentType == (int)MailAddrType.GuildMoney)
                        attachMenIDs += string.Format("GuildMoney*{0},", _SMDMailAttachment.GuildMoney);
                    else if (_SMDMailAttachment.MailAttachmentType == (int)MailAddrType.CommonItem)
                        attachMenIDs += string.Format("item{0}*{1},", _SMDMailAttachment.ComItem.ItemId, _SMDMailAttachment.ComItem.ItemCount);
                    else if (_SMDMailAttachment.MailAttachmentType == (int)MailAddrType.Equip)
                        attachMenIDs += string.Format("item{0}*1,", _SMDMailAttachment.EquipItem.ItemId);
                }
            }
            // Drops the trailing comma. An empty string stays empty and is still reported.
            if (attachMenIDs.Length > 0)
            {
                attachMenIDs = attachMenIDs.Remove(attachMenIDs.Length - 1);
            }

            // Reported as EventGiftCode, with the joined string as ItemID.
            LitJson.JsonData kvdata = ChanConnector.GetJsonData();
            kvdata["event_type"] = "EventGiftCode";
            kvdata["ItemID"] = attachMenIDs;
            SdkEvent.Dot(kvdata);
        }
    }
}
