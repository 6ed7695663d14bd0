// Stand-in for the namespace Games.Network.UITool, which files import and never use.
namespace Games.Network.UITool
{
	public static class UIToolNamespace
	{
	}
}
