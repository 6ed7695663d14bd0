// Stand-in for the namespace Games.Buff, which files import and never use.
namespace Games.Buff
{
	public static class BuffNamespace
	{
	}
}
