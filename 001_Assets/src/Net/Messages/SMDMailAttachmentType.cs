/*
 * Attachment type codes: Exp is 1, Ticket is 2; 0 is unnamed.
 */
namespace Shark
{
	// 邮件附件类型 (SMDMailAttachment.MailAttachmentType)
	public enum SMDMailAttachmentType
	{
		Exp = 1,
		Ticket = 2,
	}
}
