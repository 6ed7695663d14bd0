// Stand-in for the namespace Games.Gse, which files import and never use.
namespace Games.Gse
{
	public static class GseNamespace
	{
	}
}
