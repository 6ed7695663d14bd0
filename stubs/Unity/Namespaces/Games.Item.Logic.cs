// Stand-in for the namespace Games.Item.Logic, which files import and never use.
namespace Games.Item.Logic
{
	public static class LogicNamespace
	{
	}
}
