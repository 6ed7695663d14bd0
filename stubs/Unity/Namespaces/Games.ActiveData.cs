// Stand-in for the namespace Games.ActiveData, which files import and never use.
namespace Games.ActiveData
{
	public static class ActiveDataNamespace
	{
	}
}
