// Stand-in for the namespace Games.UIName, which files import and never use.
namespace Games.UIName
{
	public static class UINameNamespace
	{
	}
}
