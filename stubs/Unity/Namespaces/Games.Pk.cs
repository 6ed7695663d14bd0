// Stand-in for the namespace Games.Pk, which files import and never use.
namespace Games.Pk
{
	public static class PkNamespace
	{
	}
}
