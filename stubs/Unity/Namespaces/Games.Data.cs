// Stand-in for the namespace Games.Data, which files import and never use.
namespace Games.Data
{
	public static class DataNamespace
	{
	}
}
