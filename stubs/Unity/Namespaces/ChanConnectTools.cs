// Stand-in for the namespace ChanConnectTools, which files import and never use.
namespace ChanConnectTools
{
	public static class ChanConnectToolsNamespace
	{
	}
}
