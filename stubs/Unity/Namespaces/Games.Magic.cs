// Stand-in for the namespace Games.Magic, which files import and never use.
namespace Games.Magic
{
	public static class MagicNamespace
	{
	}
}
