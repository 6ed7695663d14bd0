// Stand-in for the namespace Client.UI.Common, which files import and never use.
namespace Client.UI.Common
{
	public static class CommonNamespace
	{
	}
}
