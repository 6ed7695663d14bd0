namespace Shark
{
	// 邮件状态 (SMDMail.MailState)
	public enum SMDMAILTYPE
	{
		SMD_MAIL_NONSENCE = 0,		// 未读
		SMD_MAIL_SENCE = 1,		// 已读
		SMD_MAIL_HAVE_OPEN = 2,		// 已领取附件
		SMD_MAIL_ALL_NONSENCE = 3,	// 全部未读
	}
}
