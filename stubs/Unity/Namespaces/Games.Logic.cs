// Stand-in for the namespace Games.Logic, which files import and never use.
namespace Games.Logic
{
	public static class LogicNamespace
	{
	}
}
