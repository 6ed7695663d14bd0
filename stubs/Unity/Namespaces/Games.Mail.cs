// Stand-in for the namespace Games.Mail, which files import and never use.
namespace Games.Mail
{
	public static class MailNamespace
	{
	}
}
