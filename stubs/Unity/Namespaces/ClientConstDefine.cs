// Stand-in for the namespace ClientConstDefine, which files import and never use.
namespace ClientConstDefine
{
	public static class ClientConstDefineNamespace
	{
	}
}
