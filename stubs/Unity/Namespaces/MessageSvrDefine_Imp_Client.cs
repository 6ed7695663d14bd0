// Stand-in for the namespace MessageSvrDefine_Imp_Client, which files import and never use.
namespace MessageSvrDefine_Imp_Client
{
	public static class MessageSvrDefine_Imp_ClientNamespace
	{
	}
}
